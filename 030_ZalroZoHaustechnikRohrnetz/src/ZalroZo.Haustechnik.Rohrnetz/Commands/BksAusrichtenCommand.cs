using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel.Commands;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.DocumentHandling;
using Teigha.Geometry;
using Teigha.DatabaseServices;
using ZalroZo.CadApi;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands
{
    [CommandRegistration("AlignUserCoordinateSystem")]
    public class BksAusrichtenCommand : CadEntityCommand
    {
        private Vector3d _lineVector;
        private Point3d _startPoint;
        private Point3d _endPoint;

        public override void GetUserInput(ref bool Cancel)
        {
        }

        public override void ExecuteNonInteractive()
        {
        }
    }
}
