using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace ZalroZo.EntityModel.Entities.MarkerEntities
{
    /// <summary>
    /// Eine Markierung eines Objekts der Zeichnung (Auswahl, Hervorhebung), über seinen Handle.
    /// </summary>
    public class MarkerEntity
    {
        public MarkerEntity(string handle)
        {
            Handle = handle;
        }

        public string Handle { get; private set; }

        /// <summary>
        /// Der Schlüssel, unter dem die Markierung geführt wird.
        /// </summary>
        public string MarkerKey { get; set; }

        #region Showing the marker

        /// <summary>
        /// Zeigt die Markierung in der Zeichnung (sie wird hervorgehoben).
        /// </summary>
        public void Draw()
        {
            EntityMarkers.Current.AddHighlightMarker(this);
        }

        /// <summary>
        /// Nimmt die Markierung aus der Zeichnung.
        /// </summary>
        public void Erase()
        {
            EntityMarkers.Current.RemoveHighlightMarker(this);
        }

        /// <summary>
        /// Lädt die Markierung (sie hat keine Daten außerhalb des Speichers).
        /// </summary>
        public void Load()
        {
        }

        /// <summary>
        /// Gibt die geladene Markierung frei (sie hat keine Daten außerhalb des Speichers).
        /// </summary>
        public void Unload()
        {
        }

        /// <summary>
        /// Setzt den Änderungsstand der Markierung zurück (sie wird nicht gespeichert).
        /// </summary>
        public void ClearModified()
        {
        }

        /// <summary>
        /// Die Punkte, die die Markierung zeigt.
        /// </summary>
        public virtual IEnumerable<Point3d> GetPoints()
        {
            return Enumerable.Empty<Point3d>();
        }

        #endregion
    }
}
