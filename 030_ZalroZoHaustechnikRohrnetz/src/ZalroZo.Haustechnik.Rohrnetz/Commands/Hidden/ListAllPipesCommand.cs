/*
 * Registers the hidden ListAllPipes command. GetUserInput sets Gewerk to the active Gewerk.
 * ExecuteNonInteractive shows, in a ListAllPipesViewModel dialog, the model space lines that
 * convert to pipe segments. OnTerminatingCommand shows the Gewerk's messages, then colours orange
 * with a broken line pattern every pipe segment found on the logical layers.
 */
using System.Linq;

using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel.Commands;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.GewerkModel;
using ZalroZo.Haustechnik.Rohrnetz.ViewModels;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Hidden
{
    [Engine.CommandModel.CommandRegistration("ListAllPipes", Hidden = true)]
    internal partial class ListAllPipesCommand : CadEntityCommand
    {
        /// <summary>
        /// Zeigt die Rohre der Zeichnung in einer Liste.
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            // ToList fixes the list when the dialog opens, so lines added later do not appear in
            // it.
            new ListAllPipesViewModel { CadDocument = CadDocument, AvailablePipes = CadDocument.ModelSpace.GetGraphicObjects().OfType<CadLine>().Where(line => line.GetConvertedEntity() is RohrsegmentEntity).ToList() }.ShowDialog();
        }

        /// <summary>
        /// Der Befehl arbeitet im aktiven Gewerk.
        /// </summary>
        public override void GetUserInput(ref bool cancel)
        {
            // Must run before OnTerminatingCommand, which casts Gewerk to RohrnetzGewerkViewModel
            // and throws if the active Gewerk is of another type.
            Gewerk = HaustechnikContext.AktivesGewerk;
        }

        public override void OnTerminatingCommand()
        {
            ((RohrnetzGewerkViewModel) Gewerk).MessageLogger.ShowMessages();

            // Walks the layers in ascending CadLayerID order. Objects whose value is not a
            // RohrsegmentEntity come back null and are dropped.
            var cadLines = HaustechnikContext.LayerManager.LogicalLayers.OrderBy(item => item.CadLayerID).SelectMany(item => item.Cadobjects).Select(item => item.GetValue<RohrsegmentEntity>()).Where(item => item != null);

            foreach (var pipe in cadLines)
            {
                var cadLine = CadInstanceProvider.CadGraphic.GetCadGraphicObject(pipe.CadObjectId) as CadLine;
                // Segments whose object id does not resolve to a CadLine are skipped.
                if (cadLine != null)
                {
                    cadLine.Color = CadColor.Orange;
                    cadLine.LinePattern = CadLineType.BrokenLine;
                }
            }
        }
    }
}
