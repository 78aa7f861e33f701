using ZalroZo.Engine.CommandModel;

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
