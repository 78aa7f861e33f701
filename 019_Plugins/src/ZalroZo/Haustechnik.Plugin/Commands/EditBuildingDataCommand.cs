using ZalroZo.CadApi.Dpni;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel.Documents;
using ZalroZo.EntityModel.Workflow.Services;

namespace ZalroZo.Haustechnik.Commands
{
  [CommandRegistration("EditBuildingData")]
  internal class EditiereGebaudeDatenCommand : HaustechnikCommand
  {
    public override void ExecuteNonInteractive()
    {
    }
  }
}
