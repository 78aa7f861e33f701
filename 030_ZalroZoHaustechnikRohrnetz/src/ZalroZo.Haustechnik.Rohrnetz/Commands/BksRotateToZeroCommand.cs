using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel.Commands;
using ZalroZo.Engine.UI.Shell;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.DocumentHandling;
using Teigha.Geometry;
using Teigha.DatabaseServices;
using ZalroZo.CadApi;
using ZalroZo.CadApi.CadApi_Enums;
using ZalroZo.CadApi.AcCoreTypes;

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
