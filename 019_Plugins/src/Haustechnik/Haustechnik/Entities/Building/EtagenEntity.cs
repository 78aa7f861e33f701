using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using ZalroZo.Haustechnik.Configuration;
using ZalroZo.Haustechnik.Properties;
using ZalroZo.EntityModel;
using ZalroZo.CadApi.GraphicPrimitives;
using Talrovel.Util.Commands;
using Talrovel.Util.Patterns.MVVM;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration;
using Talrovel.Util;
using ZalroZo.CadApi.DocumentHandling;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Teigha.Geometry;

namespace ZalroZo.Haustechnik.Entities.Building
{
    /// <summary>Der CAD - Abstraktion einer Gebäudeeinheit (Die Rahmen der Etagen im Gebäude und Aufzählungseinheiten) sind CadEntites! </summary>
    [Serializable]
    [CadEntityRegistration("Etage", "Etagenrahmen", DefaultLayer)]
    [DefaultProperty("FloorNr")]
    public class EtagenEntity : CadEntity
    {

        #region constants

        /// <summary>
        /// Gets the default layer.
        /// </summary>
        public const string DefaultLayer = "DEND_METADATEN";

        /// <summary>
        /// Der Name der Bezugsetage im Gebäudeeditor.
        /// </summary>
        public const string BezugsEtageName = "Bezugsetage";
        #endregion

        #region generator fields

        /// <summary>
        /// Die Farbe des Etagenrahmens im Etagengenerator (hellgrau: schon vorhandene Etage, rot: neu erzeugt).
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public System.Drawing.Color Farbe { get; set; }

        /// <summary>
        /// Die laufende Nummer, in der der Etagengenerator die Etage erzeugt hat.
        /// </summary>
        [Browsable(false)]
        public int SerielleNummer { get; set; }

        /// <summary>
        /// Die Breite des Gebäudes (in m), über die der Etagenrahmen gezeichnet wird.
        /// </summary>
        [Browsable(false)]
        public double Gebaeudebreite { get; set; }

        #endregion

        #region editable fields

        private double _DeckenStaerke;

        /// <summary>
        /// In the message, {3} and {5} are filled with the lower and upper bound, for example
        /// "zwischen 0 und 1 m". The validation block checks the range, not the setter, so any
        /// value can still be stored.
        /// </summary>
        [RangeValidator(0d, RangeBoundaryType.Inclusive, 1d, RangeBoundaryType.Inclusive, MessageTemplate = "Decken Stärke muss zwischen {3} und {5} m liegen.")]
        [DisplayName("Decken Stärke (m)")]
        [Category("2. Abmessungen")]
        public double DeckenStaerke
        {
            get
            {
                return _DeckenStaerke;
            }
            set
            {
                _DeckenStaerke = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Eckpunkte des Gebäudeumrisses
        /// </summary>
        private readonly Lazy<Point3d[]> _Eckpunkte;
        /// <summary>
        /// The corners are computed on first access and then kept; a later change of the bounding
        /// box does not change them.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public Point3d[] Eckpunkte
        {
            get { return _Eckpunkte.Value; }
        }

        private double _Hoehe;

        #endregion

        #region control fields

        /// <summary>
        /// The range is -10 to 500, both inclusive. RefreshProperties.All makes the property grid
        /// re-read all properties after a change.
        /// </summary>
        private int _FloorNr;
        /// <summary>
        /// Etage Nr
        /// </summary>
        [RangeValidator(-10, RangeBoundaryType.Inclusive, 500, RangeBoundaryType.Inclusive, MessageTemplate = "Etagenummer muss zwischen {3} und {5} liegen.")]
        [DisplayName("Etage Nr")]
        [Category("1. Allgemein")]
        [RefreshProperties(RefreshProperties.All)]
        public int FloorNr
        {
            get
            {
                return _FloorNr;
            }
            set
            {
                _FloorNr = value;
                OnPropertyChanged();
            }
        }

        private Point3d? _ReferencePoint;

        /// <summary>
        /// Geschosshöhe in Metern
        /// </summary>
        [RangeValidator(0d, RangeBoundaryType.Inclusive, 50d, RangeBoundaryType.Inclusive, MessageTemplate = "Höhe muss zwischen {3} und {5} m liegen.")]
        [Description("Geschosshöhe in Metern")]
        [DisplayName("Geschosshöhe (m)")]
        [Category("2. Abmessungen")]
        public double Hoehe
        {
            get
            {
                return _Hoehe;
            }
            set
            {
                _Hoehe = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the localized entity type name.
        /// </summary>
        /// <value>Die Übersetzung des Typnamens.</value>
        public override string LocalizedEntityTypeName
        {
            get { return "Etage"; }
        }

        /// <summary>
        /// Der Referenzpunkt des Etagenrahmens, ist der erste der Eckpunkt
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public Point3d ReferencePoint
        {
            get
            {
                // Only the constructor with a floor height sets _ReferencePoint. Otherwise the
                // first corner of the cached bounding box is used.
                return _ReferencePoint ?? Eckpunkte[0];
            }
        }

        private string _Beschreibung;
        private string _Bezeichnung;
        /// <summary>
        /// Beschreibung
        /// </summary>
        [Category("1. Allgemein")]
        public string Beschreibung
        {
            get
            {
                return _Beschreibung;
            }
            set
            {
                _Beschreibung = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Bezeichnung
        /// </summary>
        [Category("1. Allgemein")]
        [CadTextAttributeBinding]
        public string Bezeichnung
        {
            get
            {
                return _Bezeichnung;
            }
            set
            {
                _Bezeichnung = value;
                OnPropertyChanged();
            }
        }
        #endregion
        #region CadEntity Overrides

        /// <summary>
        /// Erstellt das Symbol für die Etagenentitiy
        /// </summary>
        /// <returns>das Symbol</returns>
        public override ICadSymbol CreateSymbol()
        {
            // The symbol plane takes the reference point's Z as its Y, so floors stack by floor
            // height. For example, a reference point (0, 0, 3.0) is drawn at (0, 3.0, 0).
            return new EtagenSymbolStrangschema(this, new Point3d(ReferencePoint.X, ReferencePoint.Z, 0), Gebaeudebreite);
        }

        #endregion
        #region init

        /// <summary>
        /// Initializes a new instance of the <see cref="EtagenEntity"/> class.
        /// </summary>
        public EtagenEntity()
        {
            // This is deferred so the bounding box is read when the corners are first used, not
            // while the entity is being constructed.
            _Eckpunkte = new Lazy<Point3d[]>(GetEtagenRahmenEckPunkte);
        }

        /// <summary>
        /// Eine neue Etage mit ihrer Nummer, der Höhe ihres Fußbodens und ihrer Geschosshöhe (in m).
        /// </summary>
        public EtagenEntity(int floorNr, double hoeheFussboden, double hoehe)
            : this()
        {
            // The fields are set directly, so no PropertyChanged is raised during construction.
            _FloorNr = floorNr;
            // The floor height is stored as Z; X and Y are always 0 here.
            _ReferencePoint = new Point3d(0, 0, hoeheFussboden);
            _Hoehe = hoehe;
        }

        #endregion
        #region CadEntity Overrides

        /// <summary>
        /// Gets the bounding box.
        /// </summary>
        public override BoundingBox GetBoundingBox()
        {
            return base.GetBoundingBox();
        }

        /// <summary>
        /// Gets the context menu.
        /// </summary>
        public override ObservableCollection<Command> GetContextMenu()
        {
            // The command parameter is ignored; the entry always runs "EditBuildingData" through
            // the command manager.
            return new ObservableCollection<Command>
            {
                new WpfCommandAdapter("EditBuildingData", "Gebäudedaten bearbeiten", "Bearbeitet die Etagen des Gebäudes.",
                    new DelegateCommand<object>(parameter => ApplicationCore.Current.CommandManager.ExecuteCommand("EditBuildingData")), null, null)
            };
        }

        #endregion

        #region methods

        /// <summary>
        /// Liefert die 4 Eckpunkte des Etagenrahmens
        /// </summary>
        public Point3d[] GetEtagenRahmenEckPunkte()
        {
            return GetBoundingBox().Corners.ToArray();
        }

        /// <summary>
        /// holt die Referenzpunkte aus der Document-Collection
        /// </summary>
        /// <returns>die Referenzpunkte</returns>
        public IEnumerable<ReferencePointEntity> GetReferencePoints()
        {
            // A reference point counts when its center lies in the box spanned by the cached
            // corners.
            return CadDocument.Entities.Find<ReferencePointEntity>().Where(referencePoint => IsPointInside(referencePoint.CenterPoint));
        }

        /// <summary>
        /// Gibt den Referenzpunkt aus der Etage, laut der Registratur!
        /// </summary>
        public Point3d GetReferencePoint()
        {
            // The first reference point found inside the frame wins; with none, ReferencePoint is
            // returned.
            return GetReferencePoints().Select(referencePoint => referencePoint.CenterPoint).DefaultIfEmpty(ReferencePoint).First();
        }

        /// <summary>
        /// prüft ob der punkt in den etagen Polyline enthalten ist
        /// </summary>
        /// <param name="point">zu prüfenden punkt</param>
        /// <returns>true</returns>
        public bool IsPointInside(Point3d point)
        {
            // The test uses the corners cached on first access, not a freshly read bounding box.
            return BoundingBox.FromPoints(Eckpunkte).IsInBoundingBox(point);
        }

        #endregion

        #region validation

        ///<summary>does validate all fields of etagen entity</summary>
        /// <returns>true</returns>
        public override bool Validate()
        {
            return true;
        }

        #endregion
    }
}
