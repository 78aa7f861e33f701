using Talrovel.Util;
using VectorDraw.Geometry;
using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel.Commands;
using ZalroZo.EntityModel.ConstraintModel;
using ZalroZo.EntityModel.Documents;
using ZalroZo.EntityModel.Entities;
using ZalroZo.EntityModel.Workflow.Data;
using ZalroZo.EntityModel.Workflow.Services;

namespace ZalroZo.Haustechnik.Commands
{
    [CommandRegistrationAttribute("AddEntity")]
    public class AddEntityCommand : HaustechnikCommand
    {
        public string EntityClassId { get; set; }

        public override void GetUserInput(ref bool Cancel)
        {
        }

        public override void ExecuteNonInteractive()
        {
        }
    }
}
