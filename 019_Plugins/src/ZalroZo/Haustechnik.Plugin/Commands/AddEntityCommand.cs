using Talrovel.Util;
using VectorDraw.Geometry;
using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel.Commands;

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
