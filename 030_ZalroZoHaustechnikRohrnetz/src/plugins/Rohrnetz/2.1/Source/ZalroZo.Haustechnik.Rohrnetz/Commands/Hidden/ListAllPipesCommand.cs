using System.Linq;

using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel.Commands;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.GewerkModel;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Hidden
{
    [Engine.CommandModel.CommandRegistration("ListAllPipes", Hidden = true)]
    internal partial class ListAllPipesCommand : CadEntityCommand
    {
        public override void ExecuteNonInteractive()
        {
        }

        public override void GetUserInput(ref bool cancel)
        {
        }

        public override void OnTerminatingCommand()
        {
            ((RohrnetzGewerkViewModel) Gewerk).MessageLogger.ShowMessages();

            var cadLines = HaustechnikContext.LayerManager.LogicalLayers.OrderBy(item => item.CadLayerID).SelectMany(item => item.Cadobjects).Select(item => item.GetValue<RohrsegmentEntity>()).Where(item => item != null);

            foreach (var pipe in cadLines)
            {
                var cadLine = CadInstanceProvider.CadGraphic.GetCadGraphicObject(pipe.CadObjectId) as CadLine;
                if (cadLine != null)
                {
                    cadLine.Color = CadColor.Orange;
                    cadLine.LinePattern = CadLineType.BrokenLine;
                }
            }
        }
    }
}
