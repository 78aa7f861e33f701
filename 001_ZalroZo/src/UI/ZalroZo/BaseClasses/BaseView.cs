using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ZalroZo.UI.WPF.Services.Docking;
using ZalroZo.UI.WPF.Views.Container;
using Unity;

namespace ZalroZo.UI.WPF.Views
{
    /// <summary>
    /// Die Basisklasse zu allen Views im StudioShell
    /// Eine View soll immer von diersem Objekt ableiten und auch die vorgegebenen Funktionen/Properties implementieren um
    /// einheitlichkeit der Fenster zu gewährleisten.
    /// </summary>
    public class BaseView : ContentControl, IDisposable, INotifyPropertyChanged
    {
        #region member variables ================================================================

        /// <summary>
        /// Über diese Referenz wird die View in der Contaiuner geladen
        /// </summary>
        protected IViewContainer _viewContainer;

        /// <summary>
        /// Über diese Referenz wird ein ViewContainer erzeugt.
        /// </summary>
        protected IViewContainerFactory _viewContainerFactory;

        /// <summary>
        /// Definiert die Anordnung im DockingManager
        /// </summary>
        private readonly ViewDockingLocation _dockingLocation;

        /// <summary>
        /// Hier wird der Zustand "intern" im Objekt verwaltet. Ist _isViewVisible=false wird auch _viewcontainer.IsViewVisible=false
        /// gesetzt. Dies geschieht in der Property IsViewVisible, damit in jeder abgeleiteten View der Zustand über das Event IsViewVisibleChanged
        /// aufgefangen werden kann. So lassen sich in diesem Event weitere Änderungen an den Clients automatisch vornehmen.
        /// </summary>
        private bool _internalIsViewVisible;

        /// <summary>
        /// Das verwaltet die Information ob die Komponente sichtbar ist oder nicht
        /// </summary>
        private bool _isViewVisible;

        /// <summary>
        /// Diese Property steuert die Beschreibung für die View
        /// </summary>
        private string _description;

        /// <summary>
        /// Diese Property steuert den Text der im Docking Manager angezeigt wird
        /// </summary>
        private string _header;

        /// <summary>
        /// Diese Property steuert den Namen der View und nicht der Instanz, der im DockingManager angezeigt wird.
        /// Wird nicht im DockingManager verwendet sondern in ToolView für Checkbox im MenuItem und im DocumentView
        /// für den Header des Windows
        /// </summary>
        private string _viewName;

        /// <summary>
        /// Die Property steuert die Bildinformation mit der das Header gemalt wird
        /// </summary>
        private ImageSource _image;

        /// <summary>
        /// Property die aussagt ob ein Reset des Layouts aktiv ist
        /// </summary>
        private bool _isResetProcessRunning;

        /// <summary>
        /// Der DockingManager der Shell
        /// </summary>
        private IDockingManager _dockingManager;

        #endregion

        #region constructors/destructors =========================================================

        /// <summary>
        /// Der Defaultconstructor. Normalerwesie dockt das Fenster nach LeftSideTop, d.h. links im Shell
        /// Das ist dann so wenn es nicht im Konstruktor des abgeleitetetn Fensters im Shell geändert wird mit SetDockingLocation
        /// </summary>
        public BaseView()
        {
        }

        /// <summary>
        /// Konstruktor der es ermöglicht die View in einer generischen Konstruktor des InstanceObjects aufzurufen
        /// </summary>
        /// <param name="dockingLocation"></param>
        public BaseView(ViewDockingLocation dockingLocation)
        {
            // The docking location is fixed here because the field is readonly. A view built with
            // the parameterless constructor keeps the enum's default value.
            _dockingLocation = dockingLocation;
        }

        #endregion

        #region public properties ================================================================        
        /// <summary>
        /// Description attribute to display in the view properties window
        /// </summary>
        [CategoryAttribute("Studio")]
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
                // The field is stored before the notification, so bound clients that re-read
                // Description get the new text.
                OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// Über diese Property wird bestimmt wie die View im DockingManager angordnet wird
        /// </summary>
        public ViewDockingLocation DockingLocation
        {
            get
            {
                // There is no setter; derived views must pass the location through the
                // constructor.
                return _dockingLocation;
            }
        }

        /// <summary>
        /// Der DockingManager der Shell. Wird immer für den Overlaymechanismus gebraucht
        /// </summary>
        [Dependency]
        public IDockingManager DockingManager
        {
            get { return _dockingManager; }
            // Unity fills this property when the view is resolved through the container. A view
            // created with new keeps null until someone assigns it.
            set { _dockingManager = value; }
        }

        #endregion

        #region common properties ================================================================

        /// <summary>
        /// Der Kopftext der View im DockingManager
        /// </summary>
        [CategoryAttribute("Studio")]
        public string Header
        {
            get
            {
                return _header;
            }
            set
            {
                _header = value;
                OnPropertyChanged("Header");
            }
        }

        /// <summary>
        /// Die Property steuert die Bildinformation mit der das Header gemalt wird
        /// </summary>
        [CategoryAttribute("Studio")]
        public ImageSource Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
                OnPropertyChanged("Image");
            }
        }

        /// <summary>
        /// Diese Property steuert die Sichtbarkeit der View im DockingManager
        /// </summary>
        [CategoryAttribute("Studio")]
        protected virtual bool InternalIsViewVisible
        {
            get
            {
                return _internalIsViewVisible;
            }
            set
            {
                // Only a real change continues. Assigning the current value raises neither the
                // visibility event nor PropertyChanged.
                if (value != _internalIsViewVisible)
                {
                    _internalIsViewVisible = value;

                    // OnShowing only gates IsViewVisibleChanged. The property notification below
                    // is raised in every case.
                    if (OnShowing())
                    {
                        OnIsViewVisibleChanged();
                    }
                    OnPropertyChanged("InternalIsViewVisible");
                }
            }
        }

        /// <summary>
        /// Diese Property steuert die Aktivität der View im DockingManager
        /// </summary>
        public bool IsActive
        {
            get
            {
                // A view without a container always reports false.
                return _viewContainer != null ? _viewContainer.IsActiveContainer : false;
            }
        }

        /// <summary>
        /// Diese Property steuert ob das Viewfenster im DockingManager sichtbar ist.
        /// </summary>
        [CategoryAttribute("Studio")]
        public virtual bool IsViewVisible
        {
            get
            {
                return _isViewVisible;
            }
            set
            {
                // This equality guard stops the loop with the container. RefreshVisibility writes
                // the container's value back into this property, and an equal value ends here
                // without pushing it to the container again.
                if (value != _isViewVisible)
                {
                    _isViewVisible = value;
                    // Without a container only the local flag changes. The container is not
                    // brought up to date by this setter later on.
                    if (_viewContainer != null)
                    {
                        // The container is updated before any event fires, so handlers of
                        // IsViewVisibleChanged see the container in the new state.
                        _viewContainer.IsVisible = value;
                    }
                    // IsViewVisibleChanged fires first, then PropertyChanged. Subscribers relying
                    // on this order must keep it.
                    OnIsViewVisibleChanged();

                    OnPropertyChanged("IsViewVisible");
                }
            }
        }

        /// <summary>
        /// Über diese Propertie steuert man welche Implementierung des ViewcontainerFactory Factory Patterns verwendet wird
        /// </summary>
        [Dependency]
        public IViewContainerFactory ViewContainerFactory
        {
            get { return _viewContainerFactory; }
            set { _viewContainerFactory = value; }
        }

        /// <summary>
        /// Der Name der View im DockingManager
        /// </summary>
        [CategoryAttribute("Studio")]
        public string ViewName
        {
            get
            {
                return _viewName;
            }
            set
            {
                _viewName = value;
                OnPropertyChanged("ViewName");
            }
        }

        private string _windowId;

        /// <summary>
        /// Der Container (das Fenster im DockingManager), in dem die View angezeigt wird
        /// </summary>
        internal IViewContainer ViewContainer
        {
            get { return _viewContainer; }
            set
            {
                // A null value throws on the subscription lines below. Handlers on a previously
                // assigned container are not removed here, so call DestroyContainer before
                // assigning another one. Each assignment adds one more subscription.
                _viewContainer = value;
                _viewContainer.Closed += _viewContainer_Closed;
                _viewContainer.Closing += _viewContainer_Closing;
            }
        }

        /// <summary>
        /// Generiert für jeden Fenstertyp einen eindeutigen Eintrag im DockingManager
        /// </summary>
        public string WindowId
        {
            get { return _windowId; }
            set { _windowId = value; }
        }

        /// <summary>
        /// Gibt an ob ein Reset "aktiv" ist. Und der momentane Zustand des Fensters und seiner View nicht in
        /// der Fensterinfo gespeichert wird
        /// </summary>
        public bool IsResetProcessRunning
        {
            get
            {
                // This is true only while ResetLayout is inside the container's reset call. Code
                // running synchronously from that call can use it to skip saving window state.
                return _isResetProcessRunning;
            }
        }
        #endregion

        #region public Methods ===================================================================

        /// <summary>
        /// Diese Methode aktiviert das Fenster im DockingManager
        /// </summary>
        public void Activate()
        {
            // This does nothing when no container exists yet.
            if (_viewContainer != null)
            {
                _viewContainer.Activate();
            }
        }

        /// <summary>
        /// Implementation von IDisposeable siehe MSDN
        /// http://www.codeproject.com/Articles/38240/Using-C-Dispose-Method-Correctly.aspx
        /// </summary>
        public virtual void Close()
        {
            // Close only disposes the container. The reference and both event subscriptions stay
            // until DestroyContainer or Dispose runs.
            if (_viewContainer != null)
            {
                _viewContainer.Dispose();
            }
        }

        /// <summary>
        /// Diese Methode hängt sich die involvierten Message aus dem微软windowstyle ab.
        /// es wird sonst gerne auf WM_Close gelauscht im DockingManager)
        /// </summary>
        public void DestroyContainer()
        {
            if (_viewContainer != null)
            {
                // Handlers are removed before the reference is dropped, so later Closing or Closed
                // events from that container no longer reach this view.
                _viewContainer.Closed -= _viewContainer_Closed;
                _viewContainer.Closing -= _viewContainer_Closing;
                _viewContainer = null;
            }
        }

        /// <summary>
        /// Implementation von IDisposeable siehe MSDN
        /// </summary>
        public virtual void Dispose()
        {
            // Dispose only detaches from the container. It does not dispose the container; Close
            // does that.
            DestroyContainer();
        }

        /// <summary>
        /// Wird in Shell verwendet um View innerhalb des DockingManagers auf die Standardposition zurückzusetzten
        /// </summary>
        public void ResetLayout()
        {
            if (_viewContainer != null)
            {
                // The flag brackets the synchronous reset so that code called during it can tell a
                // reset from a user change.
                _isResetProcessRunning = true;
                _viewContainer.ResetLayout();
                _isResetProcessRunning = false;
            }
        }

        /// <summary>
        /// Zeigt den FX im DockingManager an. (F.X. MenuItem_Click)
        /// </summary>
        public virtual void Show()
        {
            // The factory is used only when no container exists, so repeated Show calls reuse the
            // same container. Without a factory and without a container, only the flag below
            // changes and Activate does nothing.
            if (_viewContainer == null && _viewContainerFactory != null)
            {
                _viewContainerFactory.CreateViewContainer(this);
            }
            // Visibility is set before Activate so the container is already visible when it is
            // brought to the front.
            IsViewVisible = true;
            Activate();
        }

        #endregion

        #region private Methods =================================================================

        /// <summary>
        /// Hilfsmethode im Contructor
        /// </summary>
        private void InitializeView()
        {
        }

        #endregion

        #region protected/internal Methods =======================================================

        /// <summary>
        /// Diese MEthode wird aufgerufen wenn sich die Sichtbarkeit der View ändert
        /// </summary>
        protected virtual void OnIsViewVisibleChanged()
        {
            // With no subscribers this is a no-op.
            IsViewVisibleChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Meldet die Änderung einer Eigenschaft
        /// </summary>
        /// <param name="PropertyName"></param>
        protected internal void OnPropertyChanged(string PropertyName)
        {
            // The name passed in must match the property name exactly, or WPF bindings on that
            // property will not refresh.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(PropertyName));
        }

        /// <summary>
        /// Diese Event wird aufgerufen wenn die View im DockingManager angezeigt wird
        /// </summary>
        /// <returns>true wenn die View angezeigt werden kann. false wenn nicht</returns>
        protected bool OnShowing()
        {
            // This always returns true and is not virtual, so InternalIsViewVisible always raises
            // IsViewVisibleChanged.
            return true;
        }

        /// <summary>
        /// Virtuelle Methode zum nachträglichen Änderung abgeleiter Klassen
        /// </summary>
        protected internal virtual void OnViewActivated()
        {
            ViewActivated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Virtuelle Methode zum nachträglichen Änderung abgeleiter Klassen
        /// </summary>
        protected virtual void OnViewClosed()
        {
            ViewClosed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Virtuelle Methode zum nachträglichen Änderung abgeleiter Klassen
        /// </summary>
        /// <param name="Cancel"></param>
        protected virtual void OnViewClosing(ref bool Cancel)
        {
            // The incoming Cancel value is the starting value. All handlers share one args object,
            // so the last handler to write Cancel decides.
            var e = new CancelEventArgs(Cancel);
            ViewClosing?.Invoke(this, e);
            // The result is copied back through the ref parameter to the caller.
            Cancel = e.Cancel;
        }

        /// <summary>
        /// Virtuelle Methode zum nachträglichen Änderung abgeleiter Klassen
        /// </summary>
        protected internal virtual void OnViewDeactivated()
        {
            ViewDeactivated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Diese Funktion berechnet die neue Sichtbarkeit der View. Diese hängt immer ab von der Sichtbarkeit der involvierten Views
        /// im DockingManager. Wenn ein ViewContainer angezeigt wird, so sidn automatisch auch das Control selbst sichtbar
        /// </summary>
        protected void RefreshVisibility()
        {
            if (_viewContainer != null)
            {
                // This pulls the state from the container. Writing it through IsViewVisible pushes
                // the same value back, which is harmless, and raises events only if the value
                // differs.
                IsViewVisible = _viewContainer.IsVisible;
            }
        }

        /// <summary>
        /// Wird aufgerufen aus Layoutcontainer DefaultViewContainer, wenn an der Pane im DockingManager die SelectionChange event
        /// ausgelöst wird.
        /// </summary>
        internal void RefreshVisibilityFromPane()
        {
            // This can only hide the view, never show it. When the internal flag is true,
            // IsViewVisible is left as it is.
            if (_internalIsViewVisible == false)
                IsViewVisible = false;
        }

        /// <summary>
        /// Eventhandler Closed des Containers. Wird der Container eventuell im UI geschlossen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _viewContainer_Closed(object sender, EventArgs e)
        {
            OnViewClosed();
        }

        /// <summary>
        /// Eventhandler Closing des Containers. Wird der Container eventuell im UI geschlossen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _viewContainer_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing starts as not cancelled. The result from OnViewClosing overwrites e.Cancel,
            // so any cancel set by earlier subscribers of the container's Closing event is
            // replaced.
            bool ret = false;
            OnViewClosing(ref ret);
            e.Cancel = ret;
        }

        #endregion

        #region events ===========================================================================

        /// <summary>
        /// Das Event das für Änderung der Sichtbarkeit der View feuert
        /// </summary>
        public event EventHandler IsViewVisibleChanged;

        /// <summary>
        /// Event um PropertyChanged Event weiter an Clients weiterzireichen
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Eventhandler für Showing Event des Views. Erlaubt dem Client eigene Berechnungen anzustoßen
        /// </summary>
        public event CancelEventHandler Showing;

        /// <summary>
        /// Eventhandler für ViewActivated Event des Views
        /// </summary>
        public event EventHandler ViewActivated;

        /// <summary>
        /// Eventhandler für ViewClosed Event des Views
        /// </summary>
        public event EventHandler ViewClosed;

        /// <summary>
        /// Das Event wird gefeuert wenn die View aus dem DockingManager geschlossen wird. Damit kann eine
        /// eventuelle Cancellierung erreicht werden.
        /// </summary>
        public event CancelEventHandler ViewClosing;

        /// <summary>
        /// Eventhandler für ViewDeactivated Event des Views
        /// </summary>
        public event EventHandler ViewDeactivated;

        #endregion

        #region abstract Methods =================================================================

        /// <summary>
        /// Diese Methode muss überschrieben werden wenn man die weiteren Docking Eigenschaften der View 
        /// ändern möchte. Z.B. Size, Width, AutoHide, usw. Die Default Einstellungen sind:
        /// </summary>
        public virtual void LayoutLoaded()
        {
            (_viewContainer as DefaultViewContainer).DockingState = DockingState.Docked;
            // These defaults are a docked, non-floating container of 480 by 200. Overrides that
            // call the base method can adjust them afterwards.
            _viewContainer.Width = 480;
            _viewContainer.Height = 200;
            _viewContainer.Float = false;
        }

        #endregion
    }
}
