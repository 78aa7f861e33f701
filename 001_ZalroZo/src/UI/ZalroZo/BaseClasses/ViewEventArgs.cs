using System;

namespace ZalroZo.UI.WPF.Views
{
    /// <summary>
    /// Diese Event wir verwendet um mitzuteilen wann eine View innerhalbt des DockingManagers aktiviert wird.
    /// Dies ist sehr hilfreich beim Sperren der anderen Objekte bei Parameterschreibweise im Studio.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ViewEventArgs<T> : EventArgs where T : BaseView
    {
        private T _view;

        /// <summary>
        /// Die View die im Event dieser EventArgs übergeben wird.
        /// </summary>
        public T View
        {
            get
            {
                return _view;
            }
            private set
            {
                _view = value;
            }
        }

        /// <summary>
        /// Übergabe der View im Eventhandler
        /// </summary>
        /// <param name="view"></param>
        public ViewEventArgs(T view)
            : base()
        {
            // The view is set only here, so it cannot change after construction. Null is accepted
            // as it is.
            View = view;
        }
    }
}
