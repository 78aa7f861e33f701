using ZalroZo.Engine.CommandModel;
using ZalroZo.Haustechnik.ViewModels;
using ZalroZo.EntityModel.Commands;

namespace ZalroZo.Haustechnik.Commands
{
  public abstract class HaustechnikCommand : CadEntityCommand
  {
    public HaustechnikToolbarViewModel HaustechnikToolbarViewModel
    {
        get
        {
          return ComponentInterface.Instance.Resolve<HaustechnikToolbarViewModel>();
        }
    }

    public override void OnStartingCommand()
    {
    }
  }
}
