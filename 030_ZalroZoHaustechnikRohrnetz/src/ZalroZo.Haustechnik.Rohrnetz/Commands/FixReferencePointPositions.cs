using ZalroZo.CadApi;
using ZalroZo.CadApi.CadApi_Enums;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.AcCoreTypes;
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
