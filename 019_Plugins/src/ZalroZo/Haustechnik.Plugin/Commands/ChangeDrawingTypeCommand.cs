using System.Windows;
using VectorDraw.Geometry;
using System.Windows.Controls.Primitives;
using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel.Commands;

namespace ZalroZo.Haustechnik.Commands
{
  [CommandRegistration("ChangeDrawingType")]
  internal class ChangeDrawingTypeCommand : HaustechnikCommand
  {
    public override void ExecuteNonInteractive()
    {
    }

    public override void GetUserInput(ref bool Cancel)
    {
    }
  }
}
