using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.AutoCadProvider.Adapter
{
    /// <summary>
    /// Maps a line to the AutoCAD object type AcDbLine.
    /// </summary>
    public class AutoCadLineObjectAdapter : AutoCadGraphicObjectAdapter
    {
        public override CadObjectType GetCadObjectType()
        {
            return CadObjectType.AcDbLine;
        }
    }
}
