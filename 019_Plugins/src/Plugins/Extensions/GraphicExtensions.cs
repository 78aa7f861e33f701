/*
 * Turns a symbol graphic into a named CAD block and adds it to the document, or reuses the block
 * if the document already has one by that name.
 */
using System.Linq;
using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using Talrovel.Symbols;
using Talrovel.Symbols.Elements;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace ZalroZo.Haustechnik.ExtensionMethods
{
    public static class GraphicExtensions
    {
        public static CadBlock GetOrCreateCadBlock(this Graphic symbolGraphic, CadDocument cadDocument, string blockname, string layerID)
        {
            // An existing block is returned as is, even if symbolGraphic or layerID differ, so the
            // name alone decides which block is used.
            CadBlock block = cadDocument.GetBlock(blockname);
            if (block == null)
            {
                block = new CadBlock { Name = blockname };
                // Elements that ToCadObject cannot convert come back null and are left out of the
                // block.
                foreach (CadGraphicObject graphicObject in symbolGraphic.Elements.Select(element => element.ToCadObject()).Where(graphicObject => graphicObject != null))
                {
                    graphicObject.LayerID = layerID;
                    block.Add(graphicObject);
                }
                cadDocument.AddBlock(block);
            }
            return block;
        }
    }
}
