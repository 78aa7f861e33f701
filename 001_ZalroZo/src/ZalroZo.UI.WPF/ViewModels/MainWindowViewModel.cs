namespace ZalroZo.UI.WPF.ViewModels
{
    using System;
    using Talrovel.Services.UserInterface;
    using ZalroZo.UI.WPF.Views;
    
    public class MainWindowViewModel : IDisposable
    {
        public MainWindowViewModel(IStatusBar statusBarViewModel)
        {
            StatusBarViewModel = statusBarViewModel;
        }

        public IStatusBar StatusBarViewModel { get; set; }

        /// <summary>
        /// Die aktive Dokument-View im DockingManager.
        /// </summary>
        public DocumentView ActiveEditor { get; private set; }

        /// <summary>
        /// Übernimmt die neue aktive Dokument-View des DockingManagers und meldet ihr, dass sie aktiv ist.
        /// </summary>
        public void DockingManagerActiveEditorChanged(DocumentView view)
        {
            // The view is stored even when it is null, which clears ActiveEditor. Only a non-null
            // view is told that it became active.
            ActiveEditor = view;
            // die View im Vordergrund aktiviert ihr Dokument
            if (view != null)
            {
                view.OnViewActivated();
            }
        }

        public void Dispose()
        {
            // This only drops the reference. The view is not notified.
            ActiveEditor = null;
        }
    }
}
