using ZalroZo.Engine.CommandModel;

namespace ZalroZo.Haustechnik.Commands
{
  [CommandRegistration("ShowDpniInfo")]
  internal class ShowDpniInfoCommand : HaustechnikCommand
  {
    public override void ExecuteNonInteractive()
    {
    }
  }
}
