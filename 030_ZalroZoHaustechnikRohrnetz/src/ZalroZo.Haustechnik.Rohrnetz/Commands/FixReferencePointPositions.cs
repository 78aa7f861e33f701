using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel.Commands;
using Teigha.Geometry;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands
{
    [CommandRegistration("FixReferencePointPositions", Hidden = true)]
    class FixReferencePointPositions : CadEntityCommand
    {
        public override void ExecuteNonInteractive()
        {
        }
    }
}
