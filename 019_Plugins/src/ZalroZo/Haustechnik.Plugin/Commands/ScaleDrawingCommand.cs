using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.Vector;
using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.CadApi;
using ZalroZo.CadApi.Commands;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.CommandModel;

namespace ZalroZo.Haustechnik.Commands
{
    [CommandRegistration("ScaleDrawing")]
    public class SkaliereZeichnungCommand : HaustechnikCommand
    {

        public override void GetUserInput(ref bool Cancel)
        {
        }

        public override void ExecuteNonInteractive()
        {
        }
    }
}
