using System.Collections.Generic;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.EntityModel.Beschriftung
{
    /// <summary>
    /// Das Feld einer Beschriftung in der Zeichnung: ihr Text und die Felder der Daten, die er zeigt.
    /// </summary>
    public class BeschriftungsFeld
    {
        /// <summary>
        /// Der Name der erweiterten Daten, unter denen der Text die Felder der Beschriftung führt.
        /// </summary>
        public const string FelderXDataName = "Beschriftungsfelder";

        private CadDocument _document;

        public BeschriftungsFeld(Database database)
        {
            Database = database;
        }

        public Database Database { get; private set; }

        public List<string> Felder { get; } = new List<string>();

        public CadSingleLineText Beschriftung { get; set; }

        /// <summary>
        /// Legt das Feld für die Zeichnung an.
        /// </summary>
        public void Construct(CadDocument document)
        {
            _document = document;
        }

        /// <summary>
        /// Schreibt den Text der Beschriftung in den Modellbereich der Zeichnung, oben mittig an ihrer Position
        /// ausgerichtet (<see cref="TextHorizontalMode.TextCenter"/>, <see cref="TextVerticalMode.TextTop"/>), mit ihren
        /// Feldern als erweiterte Daten.
        /// </summary>
        public void Draw()
        {
            var text = new CadText(Beschriftung.Position - new Vector3d(Beschriftung.Height * Beschriftung.TextString.Length / 2, Beschriftung.Height, 0), Beschriftung.Height, Beschriftung.TextString);
            text.XData[FelderXDataName] = string.Join(",", Felder);
            _document.ModelSpace.AddGraphicObject(text);
        }
    }
}
