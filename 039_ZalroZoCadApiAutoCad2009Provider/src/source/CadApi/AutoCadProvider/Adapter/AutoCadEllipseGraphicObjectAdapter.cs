using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.AutoCadProvider.Adapter
{
    /// <summary>
    /// Maps an ellipse to the AutoCAD object type AcDbEllipse.
    /// </summary>
    public class AutoCadEllipseGraphicObjectAdapter : AutoCadGraphicObjectAdapter
    {
        public override CadObjectType GetCadObjectType()
        {
            return CadObjectType.AcDbEllipse;
        }
    }
}
