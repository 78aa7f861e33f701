using System;
using System.Reflection;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using ZalroZo.CadApi.CircuitModel;

namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Die Teile einer Zeichnung, mit denen das Beschriftungs-Plugin arbeitet: die Datenbank des CAD-Kerns, die Kreise
    /// (Leitungskreise) und Anhängepunkte, die Projektdaten und der Zustand der Zeichnung.
    /// </summary>
    public partial class CadDocument
    {
        #region Members the labelling plug-in calls

        private Database _acadDb;
        private CadCircuits _circuits;
        private AttachmentPoints _attachmentPoints;

        /// <summary>
        /// Die Datenbank des CAD-Kerns (Teigha) der Zeichnung.
        /// </summary>
        public Database AcadDb
        {
            get { return _acadDb ?? (_acadDb = new Database()); }
        }

        /// <summary>
        /// Die Kreise (Leitungskreise) der Zeichnung mit ihren Objekten.
        /// </summary>
        public CadCircuits Circuits
        {
            get { return _circuits ?? (_circuits = new CadCircuits(this)); }
        }

        /// <summary>
        /// Die Anhängepunkte der Beschriftungen der Zeichnung.
        /// </summary>
        public AttachmentPoints AttachmentPoints
        {
            get { return _attachmentPoints ?? (_attachmentPoints = new AttachmentPoints()); }
        }

        /// <summary>
        /// Die Festpunkte (Pads) der Zeichnung.
        /// </summary>
        public CadPads Pads { get; } = new CadPads();

        /// <summary>
        /// Die Stammdaten des Projekts der Zeichnung.
        /// </summary>
        public ProjektStammdaten ProjektStammdaten { get; } = new ProjektStammdaten();

        /// <summary>
        /// Die Daten, gegen die die Lage von Beschriftungen auf Überdeckung geprüft wird.
        /// </summary>
        public CollisionDetector CollisionDetector { get; } = new CollisionDetector();

        /// <summary>
        /// Gibt an, ob die Zeichnung seit dem letzten Speichern geändert wurde.
        /// </summary>
        public bool IsModified { get; set; }

        /// <summary>
        /// Gibt an, ob die Zeichnung ein Schema (und kein Grundriss) ist.
        /// </summary>
        public bool IsSchematic { get; set; }

        /// <summary>
        /// Das Fenster der Zeichnung (ohne CAD-Oberfläche keines).
        /// </summary>
        public IntPtr WindowHandle { get; set; }

        /// <summary>
        /// Zeichnet die Darstellung der Zeichnung neu. Ohne Zeichenfläche gibt es nichts zu zeichnen.
        /// </summary>
        public void Redraw()
        {
        }

        /// <summary>
        /// Eine Kopie des Objekts (mit denselben Werten seiner Felder), z.B. um es für eine Beschriftung zu ändern.
        /// </summary>
        public object Clone(object entity)
        {
            return entity == null ? null : typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(entity, null);
        }

        #endregion
    }

    /// <summary>
    /// Die Festpunkte einer Zeichnung.
    /// </summary>
    public class CadPads
    {
        /// <summary>
        /// Der Kernpunkt: der Bezugspunkt der Zeichnung.
        /// </summary>
        public Point3d Kernpunkt { get; set; }
    }

    /// <summary>
    /// Die Stammdaten des Projekts einer Zeichnung.
    /// </summary>
    public class ProjektStammdaten
    {
        /// <summary>
        /// Das Verzeichnis des Projekts.
        /// </summary>
        public string ProjektVerzeichnis { get; set; }
    }

    /// <summary>
    /// Die Daten einer Zeichnung, gegen die geprüft wird, ob eine Beschriftung andere Objekte verdeckt.
    /// </summary>
    public class CollisionDetector
    {
        public object Data { get; set; }
    }
}
