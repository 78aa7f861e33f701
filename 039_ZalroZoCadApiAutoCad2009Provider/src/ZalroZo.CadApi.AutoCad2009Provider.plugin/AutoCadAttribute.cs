using AutoCAD;
using ZalroZo.CadApi.AutoCadProvider.Adapter;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using Talrovel.Util;
using Teigha.Geometry;


namespace ZalroZo.CadApi.AutoCadProvider
{
    public class AutoCadAttribute : AutoCadGraphicObjectAdapter
    {

        public CadAttribute Attribute => null;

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
