using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.AutoCadProvider.Adapter
{
    /// <summary>
    /// Maps a circle to the AutoCAD object type AcDbCircle.
    /// </summary>
    public class AutoCadCircleObjectAdapter : AutoCadGraphicObjectAdapter
    {
        public override CadObjectType GetCadObjectType()
        {
            return CadObjectType.AcDbCircle;
        }
    }
}
