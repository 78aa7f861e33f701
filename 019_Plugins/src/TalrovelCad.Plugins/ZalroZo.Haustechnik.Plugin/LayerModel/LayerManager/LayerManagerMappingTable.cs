using System.ComponentModel;
using ZalroZo.Haustechnik.LayerModel.Data;
using VectorDraw.Professional.Components;

namespace ZalroZo.Haustechnik.LayerModel
{
    public class LayerManagerMappingTable : INotifyPropertyChanged
    {
        public const string DenCadColumn = "DenCAD";
        public const string UserDefiniedColumn = "Benutzerdefiniert";
        public const string ColorColumn = "Farbe";
        public const string LineTypeColumn = "Linientyp";
        public const string LineWeightColumn = "Linienstärke";

        /// <summary>
        /// The name has two extensions, so Path.GetExtension gives only ".xml". Match against the
        /// whole suffix.
        /// </summary>
        public const string LayerMappingFileExtension = ".layermapping.xml";

        private string _mappingName;

        /// <summary>
        /// Gets or sets the name of the mapping.
        /// </summary>
        /// <value>The name of the mapping.</value>
        public string MappingName
        {
            get { return _mappingName; }
            set { _mappingName = value; }
        }

        /// <summary>
        /// Gets or sets the mappings.
        /// </summary>
        /// <value>The mappings.</value>
        public LayerMappings Mappings
        {
            get;
            set;
        }

        /// <summary>
        /// Die Zuordnung der Layernamen: DenCAD-Layer zu benutzerdefiniertem Layer, aus <see cref="Mappings"/>.
        /// </summary>
        public MappingElementCollection Layers
        {
            get
            {
                // A new collection is built from Mappings on every get. Changes made to the
                // returned collection are not stored.
                var layers = new MappingElementCollection();
                // If Mappings is null, the result is empty.
                if (Mappings != null)
                {
                    foreach (LayerMapping mapping in Mappings.LayerMapping)
                    {
                        // Entries with an empty name on either side are skipped.
                        if (!string.IsNullOrEmpty(mapping.DenCadLayerId) && !string.IsNullOrEmpty(mapping.UserDefinedLayerId))
                        {
                            layers.Add(mapping.DenCadLayerId, mapping.UserDefinedLayerId);
                        }
                    }
                }
                return layers;
            }
        }

        /// <summary>
        /// Die Zuordnung der Linientypen (Name zu Name).
        /// </summary>
        public MappingElementCollection Linetypes { get; } = new MappingElementCollection();

        /// <summary>
        /// Die Zuordnung der Linienstärken (in mm, z.B. "0.25").
        /// </summary>
        public MappingElementCollection Lineweights { get; } = new MappingElementCollection();

        /// <summary>
        /// Die Zuordnung der Farben (HTML-Werte "#AARRGGBB").
        /// </summary>
        public MappingElementCollection Colors { get; } = new MappingElementCollection();

        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// Returns a string representation of the instance
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Null if MappingName was never set.
            return MappingName;
        }

        /// <summary>
        /// create a new instance with default values: each registered logical layer keeps its name.
        /// </summary>
        /// <returns></returns>
        public static LayerManagerMappingTable CreateDefaultMappingTable()
        {
            var mappings = new LayerMappings();
            foreach (LogicalLayer layer in LogicalLayers.Instance.RegisteredLayers)
            {
                // The default maps each layer to its own name.
                mappings.LayerMapping.Add(new LayerMapping { DenCadLayerId = layer.CadLayerID, UserDefinedLayerId = layer.CadLayerID });
            }
            return new LayerManagerMappingTable { MappingName = "Standard", Mappings = mappings };
        }

        /// <summary>
        /// Prüft, ob die Layer des zu mappenden Dokuments doppelte Namen haben (egal ob case sensitive oder case insensitive)
        /// Wenn ja, wird eine Fehlermeldung angezeigt, und der Prozess abgebrochen.
        /// </summary>
        /// <param name="vdDocument">The vd document.</param>
        /// <exception cref="System.Exception">Es sind im zu mappenden cad-Dokument Layer mit mehrfach vergebenen Namen vergeben, das Mapping kann abgebrochen werden.</exception>
        private void CheckDublicateLayerNames(vdDocumentComponent vdDocument)
        {
            
        }


        /// <summary>
        /// Maps the layer properties.
        /// </summary>
        /// <param name="vdDocument">The vd document.</param>
        /// <param name="mapColor">if set to <c>true</c> [map color].</param>
        /// <param name="mapLineweight">The map lineweight.</param>
        public void MapLayerProperties(vdDocumentComponent vdDocument, bool mapName, bool mapLinetype,
                                       bool mapLineweight, bool mapColor)
        {
            
        }


        public LayerManagerMappingTable CreateCopy(string mappingName)
        {
            // The serialize round trip gives the copy its own LayerMapping objects, and Mappings
            // must be set. Linetypes, Lineweights and Colors are not copied, so they start empty.
            return new LayerManagerMappingTable { MappingName = mappingName, Mappings = LayerMappings.Deserialize(Mappings.Serialize()) };
        }


        /// <summary>
        /// Calls the actual <see cref="PropertyChanged" /> event.
        /// </summary>
        /// <param name="propertyName">Name of the changed property.</param>
        private void OnPropertyChanged(string propertyName)
        {
            // No null check is needed because the event starts with an empty handler.
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

}
