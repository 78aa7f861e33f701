using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.Haustechnik.GewerkModel;

namespace ZalroZo.Haustechnik.LayerModel
{
    /// <summary>
    /// Dictionary of all logical layer definitions, accessible via their id.
    /// </summary>
    public class LogicalLayers
    {
        /// <summary>
        /// Created on the first access to Instance.
        /// </summary>
        private static LogicalLayers _Instance;
        private readonly Dictionary<TalrovelLayerId, LogicalLayer> _layers;

        /// <summary>
        /// Liest die Layerdefinitionen aus dem Datenverzeichnis der Haustechnik ("Daten" neben dem Plugin).
        /// </summary>
        private LogicalLayers()
        {
            // Elements must be in this namespace; otherwise Elements finds nothing and the
            // dictionary stays empty.
            XNamespace ns = "http://talrovel.de/TalrovelLayer.xsd";
            // The path depends on where the assembly is loaded from, not on the working directory.
            string layerFile = Path.Combine(Path.GetDirectoryName(typeof(LogicalLayers).Assembly.Location), "Daten", "TalrovelLayer.xml");
            // Enum.Parse throws on a missing or unknown Id or Gewerk, the bool cast throws if
            // IsPipeLayer is missing, and ToDictionary throws on a repeated Id. A missing CadId or
            // Name becomes null.
            _layers = XDocument.Load(layerFile).Root.Elements(ns + "Layer").Select(layer => new LogicalLayer
            {
                TalrovelID = (TalrovelLayerId)Enum.Parse(typeof(TalrovelLayerId), (string)layer.Attribute("Id")),
                CadLayerID = (string)layer.Attribute("CadId"),
                GewerkId = (GewerkId)Enum.Parse(typeof(GewerkId), (string)layer.Attribute("Gewerk")),
                DisplayName = (string)layer.Attribute("Name"),
                CadColor = CadColor.Parse((string)layer.Attribute("Color")),
                IsPipeLayer = (bool)layer.Attribute("IsPipeLayer"),
            }).ToDictionary(layer => layer.TalrovelID);
        }

        /// <summary>
        /// Gets the one and only instance.
        /// </summary>
        public static LogicalLayers Instance
        {
            get
            {
                // If loading throws, _Instance stays null and the next access reads the file
                // again.
                return _Instance ?? (_Instance = new LogicalLayers());
            }
           
        }




        public IEnumerable<LogicalLayer> RegisteredLayers
        {
            get
            {
                return _layers.Values;
            }
        }

        public LogicalLayer this[TalrovelLayerId id]
        {
            get
            {
                // Throws KeyNotFoundException for an unregistered id, while the string indexer
                // returns null.
                return _layers[id];
            }
        }

        public LogicalLayer this[string id]
        {
            get
            {
                // Looks up by CadLayerID, ignoring case.
                return TryGetLogicalLayerByCadLayerId(id);
            }
        }

        /// <summary>
        /// Die Talrovel-Id des Layers mit der Cad-LayerId, <see cref="TalrovelLayerId.Unknown"/>, wenn keiner angemeldet ist.
        /// </summary>
        public static TalrovelLayerId TryCadIdToTalrovelId(string cadLayerID)
        {
            LogicalLayer layer = Instance[cadLayerID];
            return layer == null ? TalrovelLayerId.Unknown : layer.TalrovelID;
        }

        public void CreatAllStudioLayerForCadDocument(CadDocument doc)
        {
            foreach (var LogLayer in RegisteredLayers)
            {
                // Creates or fetches one studio layer for each registered layer.
                doc.AddOrGetStudioLayerForLayerName(LogLayer.CadLayerID);
            }
        }

        /// <summary>
        /// Die Rohrnetzelemente sowie Armaturen und Einlässe sollen anhand des gewerks zusammengefasst werden. 
        /// Diese Methode liefert die entsprechenden Layer für die gesuchten Gewerke zurück.
        /// </summary>
        /// <param name="gewerke"></param>
        /// <returns></returns>
        public IEnumerable<LogicalLayer> GetGewerkSpecificLayers(IEnumerable<GewerkId> gewerke)
        {
            // A layer is included if it belongs to any of the given Gewerke. An empty list gives
            // no layers.
            return RegisteredLayers.Where(layer => gewerke.Any(layer.IsLayerFromGewerk));
        }

        /// <summary>
        /// Die Rohrnetzelemente sowie Armaturen und Einlässe sollen anhand des gewerks zusammengefasst werden. 
        /// Diese Methode liefert die entsprechenden Layer für das gesuchte Gewerk zurück.
        /// </summary>
        /// <param name="gewerk"></param>
        /// <returns></returns>
        public IEnumerable<LogicalLayer> GetGewerkSpecificLayers(GewerkId gewerk)
        {
            return GetGewerkSpecificLayers(new[] { gewerk });
        }

        /// <summary>
        /// Versucht das logicalLayer-Objekt mit der angegebenen Cad-LayerId zurückzugeben. Wenn nicht gefunden
        /// (z.B. im Revisionsmodus), wird null zurückgeliefert.
        /// </summary>
        /// <param name="cadLayerID">The cad layer ID.</param>
        /// <param name="gewerk">The gewerk</param>
        /// <returns></returns>
        public LogicalLayer TryGetLogicalLayerByCadLayerId(string cadLayerID, GewerkId? gewerk = null)
        {
            // Case-insensitive search. If several layers share a CadLayerID, the first one that
            // also fits the Gewerk wins. Null means no Gewerk filter.
            return RegisteredLayers.FirstOrDefault(layer => string.Equals(layer.CadLayerID, cadLayerID, StringComparison.OrdinalIgnoreCase)
                && (gewerk == null || layer.IsLayerFromGewerk(gewerk.Value)));
        }

        /// <summary>
        /// Die Rohrnetzelemente sowie Armaturen und Einlässe sollen anhand des gewerks zusammengefasst werden. 
        /// Diese Methode liefert die entsprechenden Layer für das gesuchte Gewerk zurück.
        /// </summary>
        /// <param name="gewerk"></param>
        /// <returns></returns>
        public IEnumerable<LogicalLayer> GetRohrnetzLayers(GewerkId? gewerk = null)
        {
            // Without a Gewerk, the pipe layers of all Gewerke are returned.
            return (gewerk == null ? RegisteredLayers : GetGewerkSpecificLayers(gewerk.Value)).Where(layer => layer.IsPipeLayer);
        }

        /// <summary>
        /// Gibt zurück, ob der angegebene Layer zum angegebenen Gewerk gehört
        /// </summary>
        /// <param name="LayerId">Die Layer-Id</param>
        /// <param name="gewerk">Das Gewerk</param>
        /// <returns>true falls der Layer zum Gewerk gehört, andernfalls false</returns>
        public bool IsLayerFromGewerk(string LayerId, GewerkId gewerk)
        {
            return TryGetLogicalLayerByCadLayerId(LayerId, gewerk) != null;
        }

        #region Members the labelling plug-in calls

        /// <summary>
        /// These two layers are not in the dictionary, so the lookups by id or CadLayerID find them
        /// only if the file registers the same CadId.
        /// </summary>
        private static readonly LogicalLayer _beschriftung = new LogicalLayer { CadLayerID = "Beschriftung", DisplayName = "Beschriftung", IsPipeLayer = false };
        private static readonly LogicalLayer _rohrnetztechnik = new LogicalLayer { CadLayerID = "Rohrnetztechnik", DisplayName = "Rohrnetztechnik" };

        /// <summary>
        /// Der Layer der Beschriftungen.
        /// </summary>
        public static LogicalLayer Beschriftung
        {
            get { return _beschriftung; }
        }

        /// <summary>
        /// Der Layer der Rohrnetztechnik (der Bauteile des Rohrnetzes).
        /// </summary>
        public static LogicalLayer Rohrnetztechnik
        {
            get { return _rohrnetztechnik; }
        }

        #endregion
    }
}
