/*
 * For each block reference in the model space of the current document, copies every text in its
 * block that contains a fixed project marker into the reference's attribute entities, with the
 * marker and its comma stripped. GetUserInput resolves the document into _vdDocument, so it has to
 * run before ExecuteNonInteractive.
 */
using System;
using System.Linq;
using ZalroZo.CadApi.VectorDrawProvider;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine.EntityModel.Queries;
using ZalroZo.EntityModel.Commands;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace ZalroZo.Haustechnik.DrawingConverter.Commands.Hidden
{
    [CommandRegistration("RemoveAecLayer", new Type[] { })]
    class RemoveAeclayerCommand : CadEntityCommand
    {
        private vdDocument _vdDocument;

        public override void ExecuteNonInteractive()
        {
            vdDocument vdDocument = _vdDocument;

            foreach (var item in vdDocument.Model.GetEntities<vdInsert>())
            {
                vdBlock block = item.Block as vdBlock;
                // The trailing ToList forces the lazy Select to run, so ApplyDefinedProperties is
                // called on every block entity; the result list itself is discarded.
                block.Entities.ToList().Select(a => a.ApplyDefinedProperties()).ToList();

                foreach (var textItem in
                    block.Entities.OfType<vdText>().Where(textItem => textItem.TextString.Contains("068451_HZ_16_Projekt_NEUBAU_3GW")))
                {
                    vdText clone = textItem.Clone(vdDocument) as vdText;
                    // Replace removes the marker only when a comma follows it, so text holding the
                    // marker without a comma is cloned unchanged apart from Trim.
                    clone.TextString = clone.TextString.Replace("068451_HZ_16_Projekt_NEUBAU_3GW,", "").Trim();

                    item.AttributeEntities.AddItem(clone);

                }
            }
        }

        public override void GetUserInput(ref bool Cancel)
        {
            base.GetUserInput(ref Cancel);

            // Looks up the VectorDraw document whose id matches the current document in the
            // project and keeps its vdDocument for ExecuteNonInteractive.
            _vdDocument = DesignService.Project.GetElement<VectorDrawDocument>(new EntityIdQuery(DesignService.CurrentDocument.DocumentId)).Document;
        }
    }
}
