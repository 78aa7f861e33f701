/*
 * Creates a legend inside a box the user selects. If no box is chosen the command is cancelled.
 * Before the new legend is added, every existing legend entity in the document is deleted, and the
 * new one uses the selected box at scale 1.0.
 */
namespace ZalroZo.Haustechnik.Beschriftung.Commands
{
    using ZalroZo.CadApi.GraphicPrimitives;
    using ZalroZo.Engine;
    using ZalroZo.Engine.CommandModel;
    using ZalroZo.EntityModel;
    using ZalroZo.EntityModel.Beschriftung;
    using ZalroZo.EntityModel.Commands;
    using ZalroZo.EntityModel.Markierung;
    
    [CommandRegistration("CreateLegend")]
    class ErstelleLegendeCommand : CadEntityCommand
    {
        ZalroZo.CadApi.GraphicPrimitives.BoundingBox _Frame;
        
        public override void ExecuteNonInteractive()
        {
            // Deletion runs first, so the legend added next is not among those removed.
            DeleteLegendIfExists();
            new ZalroZo.Haustechnik.Beschriftung.Entities.LegendeSymbol(Context.CurrentDocument, _Frame, 1.0) { Entity = new ZalroZo.Haustechnik.Beschriftung.Entities.LegendeEntity() }.AddToDrawing(Context.CurrentDocument);
        }

        public override void GetUserInput(ref bool Cancel)
        {
            _Frame = MessageService.SelectBox();
            // A null box, as when no box is selected, cancels the command before any legend is
            // deleted.
            Cancel = _Frame == null;
        }

        void DeleteLegendIfExists()
        {
            var legende = Context.CurrentDocument.Entities.Find<ZalroZo.Haustechnik.Beschriftung.Entities.LegendeEntity>();
            foreach (var entity in legende)
            {
                DeleteEntity(entity);
            }
        }
    }
}
