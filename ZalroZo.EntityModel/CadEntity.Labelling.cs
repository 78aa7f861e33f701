using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel.Beschriftung;
using ZalroZo.EntityModel.Markierung;

namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Die Teile eines Objekts, mit denen es beschriftet wird: seine Lage, seine Daten, seine Markierungen, die
    /// Objekte, die auf es verweisen, und sein Löschen.
    /// </summary>
    public partial class CadEntity
    {
        #region Members the labelling plug-in calls

        private readonly List<Bezugsverweis> _bezugsverweise = new List<Bezugsverweis>();
        private readonly DetailAttributes _detailAttributes = new DetailAttributes();
        private readonly List<CadEntity> _children = new List<CadEntity>();
        private Markings _markings;

        /// <summary>
        /// Das Objekt zum Grafikobjekt mit der Id in der Datenbank der Zeichnung.
        /// </summary>
        public CadEntity(CadDocument cadDocument, Database database, ObjectId objectId)
            : this()
        {
            CadDocument = cadDocument;
            Handle = new CadHandle(objectId.Handle);
        }

        /// <summary>
        /// Gibt an, ob das Objekt gelöscht ist.
        /// </summary>
        public bool IsErased { get; protected set; }

        /// <summary>
        /// Löscht das Objekt mit seinem Grafikobjekt aus der Zeichnung.
        /// </summary>
        public virtual void Erase()
        {
            CadGraphicObject graphicObject = UnderlyingCadObject;
            if (graphicObject != null)
            {
                CadDocument.ModelSpace.Remove(graphicObject);
            }
            IsErased = true;
        }

        /// <summary>
        /// Die Lage des Objekts: der Einfügepunkt seiner Blockreferenz, sonst die Mitte seiner Ausdehnung.
        /// </summary>
        public CadPoint Position
        {
            get
            {
                var blockReference = UnderlyingCadObject as CadBlockReference;
                if (blockReference != null)
                {
                    return new CadPoint(blockReference.Position);
                }
                BoundingBox box = GetBoundingBox();
                return new CadPoint(box == null ? Point3d.Origin : box.Center);
            }
        }

        /// <summary>
        /// Die Ausdehnung des Objekts (ohne Grafikobjekt leer).
        /// </summary>
        public BoundingBox BoundingBox
        {
            get { return GetBoundingBox() ?? BoundingBox.Empty; }
        }

        /// <summary>
        /// Die Stelle, an der die Beschriftung des Objekts hängt: seine Lage.
        /// </summary>
        public virtual Point3d AufhängePunkt
        {
            get { return Position.Position; }
        }

        /// <summary>
        /// Die Breite des Objekts (seine Ausdehnung in X).
        /// </summary>
        public double Breite
        {
            get { return BoundingBox.Width; }
        }

        /// <summary>
        /// Die eindeutige Kennung des Objekts (über alle Zeichnungen).
        /// </summary>
        public Guid UniqueId { get; } = Guid.NewGuid();

        /// <summary>
        /// Der Typ des Objekts mit seiner Assembly (für <see cref="Type.GetType(string)"/>).
        /// </summary>
        public string EntityType
        {
            get { return GetType().AssemblyQualifiedName; }
        }

        /// <summary>
        /// Die Tabelle der Daten des Objekts: seine Klasse.
        /// </summary>
        public string TableName
        {
            get { return EntityClassId ?? GetType().Name; }
        }

        /// <summary>
        /// Der Layer des Objekts; ohne Layer einer namens "&lt;null-layer&gt;".
        /// </summary>
        public CadLayer Layer
        {
            get { return (CadDocument == null ? null : CadDocument.GetLayer(LayerID)) ?? new CadLayer(LayerID ?? "<null-layer>"); }
        }

        /// <summary>
        /// Die Detailattribute des Objekts (Werte unter ihrem Namen, z.B. <see cref="AttributNames.DINSuffix"/>).
        /// </summary>
        public DetailAttributes DetailAttributes
        {
            get { return _detailAttributes; }
        }

        /// <summary>
        /// Der Wert der Eigenschaft mit dem Namen als Text (Zahlen ohne Landeseinstellung), sonst der Wert des
        /// Detailattributs mit dem Namen; <c>null</c>, wenn das Objekt keines von beiden hat.
        /// </summary>
        public string GetValueString(string name)
        {
            for (Type type = GetType(); type != null; type = type.BaseType)
            {
                PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null && property.GetIndexParameters().Length == 0)
                {
                    return Convert.ToString(property.GetValue(this, null), CultureInfo.InvariantCulture);
                }
            }
            object value = DetailAttributes.Get(name);
            return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Der Platzhalter der Beschriftung des Objekts: der Text, in den seine Daten eingesetzt werden.
        /// </summary>
        public Placeholder Placeholder { get; set; }

        /// <summary>
        /// Die Beschriftungseinstellungen des Objekts, <c>null</c>, wenn es keine Beschriftung hat.
        /// </summary>
        public virtual BeschriftungsProvider Beschriftung { get; set; }

        /// <summary>
        /// Der Bauteiltyp, nach dem das Objekt beschriftet wird.
        /// </summary>
        public BeschriftungsTyp Beschriftungstyp { get; set; }

        /// <summary>
        /// Der Zweig des Leitungskreises, in dem das Objekt liegt (bis zum Ast erster Ordnung), <c>null</c>, wenn es
        /// in keinem liegt.
        /// </summary>
        public Zweig AstBis1 { get; set; }

        /// <summary>
        /// Die Markierungen des Objekts (z.B. die Beschriftungsvorlage, mit der es beschriftet wird).
        /// </summary>
        public Markings Markings
        {
            get { return _markings ?? (_markings = new Markings()); }
        }

        /// <summary>
        /// Die Objekte, die auf dieses Objekt verweisen (z.B. seine Beschriftungen).
        /// </summary>
        public List<Bezugsverweis> Bezugsverweise
        {
            get { return _bezugsverweise; }
        }

        /// <summary>
        /// Meldet, dass sich das Objekt geändert hat, auf das die <see cref="Bezugsverweise"/> verweisen.
        /// </summary>
        public void BezugAktualisiert(string grund)
        {
            OnPropertyChanged(nameof(Bezugsverweise));
        }

        /// <summary>
        /// Die untergeordneten Objekte der Art <typeparamref name="T"/>.
        /// </summary>
        public IEnumerable<T> GetChildren<T>() where T : CadEntity
        {
            return _children.OfType<T>().ToList();
        }

        #endregion
    }
}
