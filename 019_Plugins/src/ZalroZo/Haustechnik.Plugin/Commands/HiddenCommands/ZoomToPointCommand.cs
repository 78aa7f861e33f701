using Teigha.Geometry;
using ZalroZo.CadApi;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel.Commands;

namespace ZalroZo.Haustechnik.Commands.Hidden
{
    [CommandRegistration("ZoomToPoint")]
    internal class ZoomToPointCommand : CadEntityCommand
    {
        // properties

        public Point3d PointToZoom {get; private set;}

        public override void ExecuteNonInteractive()
        {
        }

        public override void GetUserInput(ref bool Cancel)
        {
        }
    }
}
