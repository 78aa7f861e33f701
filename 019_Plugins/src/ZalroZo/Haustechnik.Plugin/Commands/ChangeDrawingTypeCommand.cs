using System.Windows;
using VectorDraw.Geometry;
using Talrovel.Utilities.XmlHelpers;
using System.Windows.Controls.Primitives;
using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel.Documents;
using ZalroZo.EntityModel.Entities;
using ZalroZo.EntityModel.Layers;
using ZalroZo.EntityModel.Workflow.Data;
using ZalroZo.EntityModel.Workflow.Services;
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
