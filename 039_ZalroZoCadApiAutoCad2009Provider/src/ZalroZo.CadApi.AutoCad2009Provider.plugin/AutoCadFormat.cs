using ZalroZo.CadApi.GraphicPrimitives;
using AutoCAD;
using ZalroZo.CadApi.DocumentHandling;

namespace ZalroZo.CadApi.AutoCadProvider
{
    class AutoCadFormat
    {
        public static void Serialize(
            CadFormat format,
            DataTransferObjectToCOM dto)
        {
        }

        public static CadFormat DeSerialize(
            DataTransferObjectFromCOM dto)
        {
            return null;
        }
    }
}
