using System.Collections.Generic;
using Teigha.Geometry;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Die Eingaben des Benutzers in der Zeichenfläche einer Zeichnung: Punkte und Rechtecke wählen, die Auswahl leeren.
    /// Ohne Zeichenfläche (hier: keine CAD-Oberfläche) wählt der Benutzer nichts: die Abfragen enden ohne Ergebnis, die
    /// Punktabfragen mit den Punkten, die der Zeichnung der Reihe nach vorgegeben sind (<see cref="PickedPoints"/>).
    /// </summary>
    public class CadEditor
    {
        private readonly CadDocument _document;

        public CadEditor(CadDocument document)
        {
            _document = document;
        }

        /// <summary>
        /// Hebt die Auswahl der Zeichnung auf.
        /// </summary>
        public void ClearSelection()
        {
            _document.ClearSelectedHandles();
        }

        /// <summary>
        /// Lässt den Benutzer ein Rechteck aufziehen; <c>null</c>, wenn er abbricht.
        /// </summary>
        public virtual BoundingBox SelectBox()
        {
            return null;
        }

        /// <summary>
        /// Die Punkte, die der Benutzer der Reihe nach wählt (ohne Zeichenfläche: die vorgegebenen).
        /// </summary>
        public Queue<Point3d> PickedPoints { get; } = new Queue<Point3d>();

        /// <summary>
        /// Lässt den Benutzer einen Punkt wählen; <c>null</c>, wenn er abbricht (keiner mehr vorgegeben ist).
        /// </summary>
        public virtual Point3d? GetPoint(string prompt)
        {
            return PickedPoints.Count > 0 ? PickedPoints.Dequeue() : (Point3d?)null;
        }

        #region Members the labelling plug-in calls

        /// <summary>
        /// Lässt den Benutzer einen Text eingeben; <c>null</c>, wenn er abbricht.
        /// </summary>
        public virtual string GetTextString(string prompt)
        {
            return null;
        }

        #endregion
    }
}
