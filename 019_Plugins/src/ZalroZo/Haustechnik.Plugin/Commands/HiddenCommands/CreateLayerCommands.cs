using VectorDraw.Geometry;
using ZalroZo.CadApi;
using ZalroZo.CadApi.Commands;
using ZalroZo.Engine.CommandModel;

namespace ZalroZo.Haustechnik.Commands.Hidden
{
    [CommandRegistration("CreateAllStudioLayer", Hidden = true)]
    public class CreateAllStudioLayerCommand : CadApiCommand
    {

        public override void ExecuteNonInteractive()
        {
        }

        public override void GetUserInput(ref bool Cancel)
        {
        }
    }
}
