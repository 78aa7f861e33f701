using AutoCAD;
using ZalroZo.CadApi.AutoCadProvider.Adapter;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using Talrovel.Util;
using Teigha.Geometry;

namespace ZalroZo.CadApi.AutoCadProvider
{
    public class AutoCadPoint : AutoCadGraphicObjectAdapter
    {
        public CadPoint Point => (CadPoint)Source;


        public override CadObjectType GetCadObjectType()
        {
            return default(CadObjectType);
        }


        public override void DeSerialize(CadDocument doc, DataTransferObjectFromCOM dto)
        {
        }



        public override void Serialize(DataTransferObjectToCOM dto)
        {
        }
    }
}
