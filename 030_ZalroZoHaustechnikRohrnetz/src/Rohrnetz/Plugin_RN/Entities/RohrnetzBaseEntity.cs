using ZalroZo.EntityModel;
using ZalroZo.EntityModel.Beschriftung;
using ZalroZo.EntityModel.Material;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.Services;
using System;
using System.ComponentModel;
using ZalroZo.Haustechnik.Rohrnetz.Services;
using Teigha.Geometry;

namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
    /// <summary>
    /// Objekt-Klasse eines Bauteils im Rohrnetz-Plugin; es erfasst grundlegende Attribute und Eigenschaften aller Bauteile.
    /// </summary>
    public abstract partial class RohrnetzBaseEntity : CadEntity, IBeschriftbareEntity
    {

        #region Konstruktor

        /// <summary>
        /// Initialisiert ein neues RohrnetzBaseEntity-Objekt.
        /// </summary>
        public RohrnetzBaseEntity() : base()
        {
            // The handler is attached only to this first instance. If Teilstreckendaten is
            // replaced through its setter, changes on the new object are not handled.
            Teilstreckendaten = new TeilstreckenInfo();

            Teilstreckendaten.TeilstreckendatenChanged += _teilstreckendaten_TeilstreckendatenChanged;

        }

        #endregion

        #region Generelle Eigenschaften

        /// <summary>
        /// Gibt an, ob dieses Rohr automatisch oder manuell in die Zeichnung eingeführt worden ist.
        /// </summary>
        [Category("Geometrische Daten")]
        public bool IstAutomatischEingebaut { get; set; } = true;

        /// <summary>
        /// Gibt den Beschriftungsprovider zurück
        /// </summary>
        [Description("Aufklappen, um Beschriftungs Einstellungen zu bearbeiten...")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public override BeschriftungsProvider Beschriftung { get; set; }

        #region Connections

        /// <summary> BackingField </summary>
        [NonSerialized]
        private CadEntityConnection[] connections;

        /// <summary>
        /// The backing field is NonSerialized, so connections are not stored with the entity. They
        /// are null after deserialization until assigned again. Browsable(false) hides them from
        /// the property grid.
        /// </summary>
        [Category("Technische Daten")]
        [Browsable(false)]
        [DisplayName("Anschlüsse")]
        public virtual CadEntityConnection[] Connections
        {
            get
            {
                return this.connections;
            }
            set
            {
                // The array is stored as given, not copied. Changing its elements later changes
                // this entity's connections.
                this.connections = value;
            }
        }
        #endregion

        #region Material
        /// <summary>
        /// Das Rohrmaterial.
        /// </summary>
        [Category("Produkt Daten")]
        [DisplayName("Materialauszug")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Description("Aufklappen, um Materialdaten zu bearbeiten...")]
        public Stueckliste Material { get; set; }
        #endregion

        /// <summary>
        /// Gibt die TeilstreckenInfo zurueck.
        /// </summary>
        [Description("Aufklappen, um die Teilstreckendaten zu bearbeiten...")]
        [Category("Technische Daten")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public TeilstreckenInfo Teilstreckendaten { get; set; }

        #endregion
        
        /// <summary>
        /// Gibt an, ob die Entität auf einer Seite durchflossen ist.
        /// </summary>
        /// <param name="point">Der Punkt, auf dem die Zeichnung durchfliesst.</param>
        /// <returns>Halb- durchflossen..</returns>
        public bool IsOnRightSide(Point3d point)
        {
            return false;
        }

        protected Vector3d GetLocalXDirection()
        {
            return new Vector3d();
        }

        protected Vector3d GetLocalYDirection()
        {
            return new Vector3d();
        }

        /// <summary>
        /// Default Implementierung bietet nichts.
        /// </summary>
        public virtual void RefreshConnectionPoints() { }

        #region Event-Behandlung

        /// <summary>
        /// Event-Behandlung: Wert im Teilstreckendaten geändert.
        /// </summary>
        /// <param name="sender">Objekt, welches di Veränderung gesendet hat</param>
        /// <param name="e">Übergebene Argumente</param>
        private void _teilstreckendaten_TeilstreckendatenChanged(object sender, EventArgs e)
        {
        }

        #endregion

    }

}
