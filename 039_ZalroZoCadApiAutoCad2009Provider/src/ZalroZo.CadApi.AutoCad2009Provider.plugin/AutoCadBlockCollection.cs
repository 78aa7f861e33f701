using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.Repositories;
using ZalroZo.EntityModel;
using Talrovel.Util;

namespace ZalroZo.CadApi.AutoCadProvider
{
    class AutoCadBlockCollection : CadBlockRepository
    {
        public override bool ExistsBlock(string blockName)
        {

            return true;
        }

        public override void Add(CadBlock block)
        {
            
        }


        public override string AddFromFile(string fileName)
        {
            return null;
        }

        public override void RemoveBlockName(string blockName)
        {
           
        }


        protected override CadBlock GetBlockFromDocument(string blockName)
        {
            
            return null;
        }
    }
}
