/*
 * Base class for view models that wrap any model object and raise change notifications.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Talrovel.Services.UserInterface.ViewModels
{
    public abstract class ViewModelWithModel : INotifyPropertyChanged
    {
        [Browsable(false)]
        public virtual object Model { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying the delegate first means an unsubscribe between the null check and the call
            // cannot cause a null call.
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
