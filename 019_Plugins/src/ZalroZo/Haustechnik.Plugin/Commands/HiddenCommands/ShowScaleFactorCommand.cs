using VectorDraw.Geometry;
using ZalroZo.CadApi;
using ZalroZo.CadApi.Commands;
using ZalroZo.Engine.CommandModel;

namespace ZalroZo.Haustechnik.Commands.Hidden
{
    [CommandRegistration("ShowScaleFactor", Hidden = true)]
    internal class ShowScaleFactorCommand : CadApiCommand
    {
        public override void ExecuteNonInteractive()
        {
        }

        public override void GetUserInput(ref bool Cancel)
        {
        }
    }
}
