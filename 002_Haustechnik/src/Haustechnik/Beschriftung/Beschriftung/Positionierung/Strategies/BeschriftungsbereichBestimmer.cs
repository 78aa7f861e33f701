namespace ZalroZo.Haustechnik.Beschriftung.Positionierung.Strategies
{
    using System.Linq;
    using ZalroZo.CadApi.DocumentHandling;
    using ZalroZo.CadApi.GraphicPrimitives;

    /// <summary>
    /// Bestimmt den Bereich einer Zeichnung, in dem Beschriftungen positioniert werden.
    /// </summary>
    internal class BeschriftungsbereichBestimmer
    {
        /// <summary>
        /// Die Ausdehnung der Grafikobjekte der Zeichnung (ohne Objekte ein leerer Bereich).
        /// </summary>
        public BoundingBox Bestimme(CadDocument cadDocument)
        {
            // Without objects the result is BoundingBox.Empty. Example: boxes (0,0)-(2,1) and
            // (5,-1)-(6,3) give (0,-1)-(6,3).
            var boxes = cadDocument.ModelSpace.GetGraphicObjects().Select(graphicObject => graphicObject.GetBoundingBox()).ToList();
            return boxes.Any() ? BoundingBox.FromPoints(boxes.SelectMany(box => new[] { box.MinPoint, box.MaxPoint })) : BoundingBox.Empty;
        }
    }
}
