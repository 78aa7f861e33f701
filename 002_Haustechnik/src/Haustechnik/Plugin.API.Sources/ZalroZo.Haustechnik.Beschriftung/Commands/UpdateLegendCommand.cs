/*
 * Rebuilds the legend. GetUserInput picks the first legend among the shown entities and cancels if
 * there is none. ExecuteNonInteractive keeps that legend's frame, deletes the legend, and adds a
 * freshly created legend in the same frame at scale 1.0.
 */
namespace ZalroZo.Haustechnik.Beschriftung.Commands
{
    using System.Linq;
    using ZalroZo.Engine;
    using ZalroZo.Engine.CommandModel;
    using ZalroZo.EntityModel;
    using ZalroZo.EntityModel.Commands;

    [CommandRegistration("UpdateLegend", typeof(Beschriftung.Entities.LegendeEntity))]
    class UpdateLegendCommand : CadEntityCommand
    {
        Beschriftung.Entities.LegendeEntity _oldLegend;

        public override void ExecuteNonInteractive()
        {
            // The frame has to be read before DeleteEntity, because the new legend reuses it.
            var frame = _oldLegend.Rahmen;
            DeleteEntity(_oldLegend);
            new Beschriftung.Entities.LegendeSymbol(Context.CurrentDocument, frame, 1.0) { Entity = new Beschriftung.Entities.LegendeEntity() }.AddToDrawing(Context.CurrentDocument);
        }

        public override void GetUserInput(ref bool Cancel)
        {
            _oldLegend = ShownEntities.OfType<Beschriftung.Entities.LegendeEntity>().FirstOrDefault();
            Cancel = _oldLegend == null;
        }
    }
}
