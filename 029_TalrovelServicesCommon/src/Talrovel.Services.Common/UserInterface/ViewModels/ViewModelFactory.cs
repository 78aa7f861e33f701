/*
 * Builds view models from a Unity container, keyed by the short type name of the given object, and
 * attaches that object as the model.
 */
using Unity;

namespace Talrovel.Services.UserInterface.ViewModels
{
    public class ViewModelFactory : IViewModelFactory
    {
        public ViewModelFactory(IUnityContainer unityContainer)
        {
            this.Container = unityContainer;
        }

        public IUnityContainer Container { get; private set; }

        public object TryResolveViewModel(object objekt)
        {
            // Returns null for null input or an unregistered name, for example a Customer object
            // with nothing registered under "Customer".
            if (objekt != null && this.Container.IsRegistered<ViewModelWithModel>(objekt.GetType().Name))
            {
                var vm = this.Container.Resolve<ViewModelWithModel>(objekt.GetType().Name);
                vm.Model = objekt;

                return vm;
            }

            return null;
        }
    }
}
