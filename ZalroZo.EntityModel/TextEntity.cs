using Teigha.Geometry;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.GraphicPrimitives.BackgroundTextStyle;

namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Ein freier Text in der Zeichnung.
    /// </summary>
    public class TextEntity : CadEntity
    {
        /// <summary>
        /// Schreibt den Text an der Stelle in den Modellbereich (in der Textgröße der Texte des Studios); das Objekt
        /// stellt ihn dar.
        /// </summary>
        public void AddToLayout(ModelSpace layout, Point3d position, string text)
        {
            TextParameter.GetTextParameter(out double textSize, out _, out _);
            var cadText = new CadText(position, textSize, text) { AssignedEntityMetadataProvider = new EntityMetadata(this) };
            Handle = layout.AddGraphicObject(cadText);
            CadDocument = cadText.CadDocument;
        }
    }
}
