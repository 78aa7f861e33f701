using ZalroZo.CadApi.GraphicPrimitives;
using XData = ZalroZo.CadApi.GraphicPrimitives.XData;

namespace ZalroZo.CadApi.AutoCadProvider
{
    internal class AutoCadXData 
    {
        public static void Serialize(XData data, DataTransferObjectToCOM dto)
        {
        }

        public static void DeSerialize(XData data, DataTransferObjectFromCOM dto)
        {
        }
    }
}
