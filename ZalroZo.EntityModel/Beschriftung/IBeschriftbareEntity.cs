/*
 * Declares what a drawing object must offer to be labelled: its identity, layer, document,
 * placement, size, data table, label settings and markings. BeschriftungsHelper uses
 * GetValueString to fill each "#name" placeholder in a label line.
 */
using Teigha.Geometry;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel.Markierung;

namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Ein Objekt der Zeichnung, das eine Beschriftung bekommen kann.
    /// </summary>
    public interface IBeschriftbareEntity
    {
        #region Members the labelling plug-in calls

        string CadObjectId { get; }

        string LayerID { get; }

        CadDocument CadDocument { get; }

        CadPoint Position { get; }

        BoundingBox BoundingBox { get; }

        Point3d AufhängePunkt { get; }

        double Breite { get; }

        string ID { get; }

        string TableName { get; }

        Placeholder Placeholder { get; set; }

        BeschriftungsProvider Beschriftung { get; }

        BeschriftungsTyp Beschriftungstyp { get; }

        Zweig AstBis1 { get; }

        Markings Markings { get; }

        /// <summary>
        /// Returns the named value as text. The helper replaces a null result with an empty string,
        /// so the placeholder simply disappears from the label.
        /// </summary>
        string GetValueString(string name);

        #endregion
    }
}
