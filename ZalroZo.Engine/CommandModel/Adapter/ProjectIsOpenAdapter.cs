using Unity;
using ZalroZo.Services;

namespace ZalroZo.Engine.CommandModel.Adapter
{
    /// <summary>
    /// Der Adapter der Befehle, die nur ausgeführt werden können, während ein Projekt offen ist.
    /// </summary>
    public class ProjectIsOpenAdapter : CommandAdapter
    {
        public override bool CanExecute(object parameter)
        {
            return ApplicationCore.Current != null && ApplicationCore.Current.Container.Resolve<IProjectServices>().ActiveProject != null;
        }
    }
}
