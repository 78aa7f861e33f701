using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.AutoCadProvider.GraphicPrimitives
{
    /// <summary>
    /// A layer of a drawing in AutoCAD.
    /// </summary>
    public class AutoCadLayer : CadLayer
    {
        public AutoCadLayer(string id)
            : base(id)
        {
        }
    }
}
