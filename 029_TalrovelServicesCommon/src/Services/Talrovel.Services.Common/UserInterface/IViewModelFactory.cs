/*
 * Declares a single lookup that returns a view model for any object.
 */
namespace Talrovel.Services.UserInterface.ViewModels
{
    public interface IViewModelFactory
    {
        object TryResolveViewModel(object objekt);
    }
}
