using ZalroZo.Engine.CommandModel;
using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel.Commands;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands
{
    [CommandRegistration("FixEntityPositions", Hidden = true)]
    internal class FixEntityPositionsCommand : CadEntityCommand
    {
        public override void ExecuteNonInteractive()
        {
        }
    }
}
