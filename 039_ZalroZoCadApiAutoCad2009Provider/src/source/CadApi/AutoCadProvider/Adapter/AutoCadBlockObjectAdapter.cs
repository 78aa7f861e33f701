using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.AutoCadProvider.Adapter
{
    /// <summary>
    /// Maps a block reference to the AutoCAD object type AcDbBlockReference.
    /// </summary>
    public class AutoCadBlockObjectAdapter : AutoCadGraphicObjectAdapter
    {
        public override CadObjectType GetCadObjectType()
        {
            return CadObjectType.AcDbBlockReference;
        }
    }
}
