using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Talrovel.Util.Commands;
using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Ein Fachobjekt einer Zeichnung (Etage, Rohr, Bauteil ...). Es wird durch sein Symbol
    /// (<see cref="CreateSymbol"/>) als Grafikobjekt in die Zeichnung gebracht.
    /// </summary>
    public class CadEntity : INotifyPropertyChanged
    {
        public CadEntity()
        {
            CadEntityRegistrationAttribute registration = CadEntityRegistrationAttribute.Of(GetType());
            if (registration != null)
            {
                EntityClassId = registration.EntityClassId;
                Name = registration.LocalizedName;
                LayerID = registration.DefaultLayer;
            }
        }

        public CadEntity(string entityClassId, string name)
            : this()
        {
            EntityClassId = entityClassId;
            Name = name;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #region Properties

        /// <summary>
        /// Die Klasse des Objekts, unter der es angemeldet ist (<see cref="CadEntityRegistrationAttribute"/>).
        /// </summary>
        public string EntityClassId { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Der Handle des Grafikobjekts, das das Objekt in der Zeichnung zeigt.
        /// </summary>
        public CadHandle Handle { get; set; }

        /// <summary>
        /// Die Zeichnung, in der das Objekt liegt.
        /// </summary>
        public CadDocument CadDocument { get; set; }

        /// <summary>
        /// Die Id des Layers, auf dem das Objekt liegt.
        /// </summary>
        public string LayerID { get; set; }

        /// <summary>
        /// Der Name des Objekttyps in der Sprache der Benutzeroberfläche.
        /// </summary>
        public virtual string LocalizedEntityTypeName
        {
            get { return Name; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Erzeugt das Symbol, das das Objekt in der Zeichnung darstellt.
        /// </summary>
        public virtual ICadSymbol CreateSymbol()
        {
            return null;
        }

        /// <summary>
        /// Die Ausdehnung des Objekts in der Zeichnung.
        /// </summary>
        public virtual BoundingBox GetBoundingBox()
        {
            CadGraphicObject graphicObject = CadDocument == null || Handle == null ? null : CadDocument.ModelSpace.GetGraphicObject(Handle);
            return graphicObject == null ? null : graphicObject.GetBoundingBox();
        }

        /// <summary>
        /// Die Befehle des Kontextmenüs des Objekts.
        /// </summary>
        public virtual ObservableCollection<Command> GetContextMenu()
        {
            return new ObservableCollection<Command>();
        }

        /// <summary>
        /// Prüft die Daten des Objekts.
        /// </summary>
        public virtual bool Validate()
        {
            return true;
        }

        /// <summary>
        /// Wird aufgerufen, nachdem das Objekt der Zeichnung hinzugefügt wurde.
        /// </summary>
        /// <returns><c>false</c>, wenn das Objekt nicht in der Zeichnung bleiben soll.</returns>
        public virtual bool OnEntityAdded()
        {
            return true;
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        public override string ToString()
        {
            return Name;
        }
    }
}
