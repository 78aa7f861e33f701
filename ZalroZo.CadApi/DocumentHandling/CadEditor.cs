using Teigha.Geometry;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Die Eingaben des Benutzers in der Zeichenfläche einer Zeichnung: Punkte und Rechtecke wählen, die Auswahl leeren.
    /// Ohne Zeichenfläche (hier: keine CAD-Oberfläche) wählt der Benutzer nichts: die Abfragen enden ohne Ergebnis.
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
            _document.SelectMarker(new ObjectLink[0]);
        }

        /// <summary>
        /// Lässt den Benutzer ein Rechteck aufziehen; <c>null</c>, wenn er abbricht.
        /// </summary>
        public virtual BoundingBox SelectBox()
        {
            return null;
        }

        /// <summary>
        /// Lässt den Benutzer einen Punkt wählen; <c>null</c>, wenn er abbricht.
        /// </summary>
        public virtual Point3d? GetPoint(string prompt)
        {
            return null;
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
