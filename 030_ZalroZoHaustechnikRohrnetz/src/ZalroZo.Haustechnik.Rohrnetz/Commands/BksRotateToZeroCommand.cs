using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel.Commands;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.DocumentHandling;
using Teigha.Geometry;
using Teigha.DatabaseServices;
using ZalroZo.CadApi;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands
{
    [CommandRegistration("RotateUserCoordinateSystemToZero")]
    public class BksRotateToZeroCommand : CadEntityCommand
    {
        public override void ExecuteNonInteractive()
        {
        }
    }
}
