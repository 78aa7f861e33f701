using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.AutoCadProvider.Adapter
{
    /// <summary>
    /// Maps an arc to the AutoCAD object type AcDbArc.
    /// </summary>
    public class AutoCadArcObjectAdapter : AutoCadGraphicObjectAdapter
    {
        public override CadObjectType GetCadObjectType()
        {
            return CadObjectType.AcDbArc;
        }
    }
}
