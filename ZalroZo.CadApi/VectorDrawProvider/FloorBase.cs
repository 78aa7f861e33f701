using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using VectorDraw.Professional.vdFigures;

namespace ZalroZo.CadApi.VectorDrawProvider
{
    /// <summary>
    /// Ein Bereich einer Zeichnung des internen CAD, dessen Figuren gemeinsam bearbeitet werden.
    /// </summary>
    public abstract class CadSpace
    {
        /// <summary>
        /// Führt den Bereich der Zeichnung nach. Die Figuren eines Bereichs werden bei jedem Zugriff aus der Zeichnung
        /// gelesen; es bleibt nichts nachzuführen.
        /// </summary>
        public virtual void UpdateEntity()
        {
        }
    }

    /// <summary>
    /// Ein Geschoss einer Zeichnung des internen CAD: die Figuren des Modellbereichs, die seine Geschossnummer tragen.
    /// </summary>
    public class FloorBase : CadSpace
    {
        /// <summary>
        /// Der Schlüssel der Benutzerdaten einer Figur, unter dem ihre Geschossnummer steht.
        /// </summary>
        public const string FloorNrKey = "FLOORNR";

        private readonly VectorDrawDocument _document;

        public FloorBase(VectorDrawDocument document, int nummer)
        {
            _document = document;
            Nummer = nummer;
        }

        /// <summary>
        /// Die Geschossnummer.
        /// </summary>
        public int Nummer { get; private set; }

        /// <summary>
        /// Die Figuren des Geschosses (Wände, Symbole, Texte, Blockreferenzen) in ihrer Reihenfolge.
        /// </summary>
        public IEnumerable<vdFigure> WaendeAfl
        {
            get { return _document.Document.Model.Entities.Where(figure => GetFloorNr(figure) == Nummer); }
        }

        /// <summary>
        /// Die Blockreferenzen des Geschosses.
        /// </summary>
        public IEnumerable<vdInsert> BlockReferences
        {
            get { return WaendeAfl.OfType<vdInsert>(); }
        }

        /// <summary>
        /// Die Geschossnummer der Figur; 0, wenn sie keine trägt.
        /// </summary>
        public static int GetFloorNr(vdFigure figure)
        {
            int nummer;
            return int.TryParse(figure.GetStringValue(FloorNrKey, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out nummer) ? nummer : 0;
        }
    }
}
