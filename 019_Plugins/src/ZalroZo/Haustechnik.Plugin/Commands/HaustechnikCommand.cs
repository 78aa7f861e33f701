using ZalroZo.Engine.CommandModel;
using ZalroZo.Haustechnik.ViewModels;
using ZalroZo.Haustechnik.Workflow.Services;
using ZalroZo.EntityModel.Entities.HaustechnikEntities;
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
