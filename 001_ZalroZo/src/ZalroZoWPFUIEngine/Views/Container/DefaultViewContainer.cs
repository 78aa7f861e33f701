using System;
using System.ComponentModel;
using Telerik.Windows.Controls;

namespace ZalroZo.UI.WPF.Views.Container
{
    /// <summary>
    /// Der Container einer View im DockingManager: ein Fenster (RadPane), das die View als Inhalt hält.
    /// </summary>
    public class DefaultViewContainer : IViewContainer
    {
        private readonly RadPane _pane;
        private readonly RadDocking _docking;

        public DefaultViewContainer(IViewContainerFactory factory, RadDocking docking, RadPaneGroup group, BaseView view)
        {
            Factory = factory;
            _docking = docking;
            // Dokumente stehen in einem RadDocumentPane (das Vollbild lässt sie angeheftet), Werkzeugfenster in einem RadPane
            _pane = view is DocumentView ? new RadDocumentPane() : new RadPane();
            _pane.Header = view.Header;
            _pane.Content = view;
            // die gespeicherte Anordnung kennt die Fenster unter ihrem Namen; Dokumente (mehrere gleichen Typs können
            // offen sein) gehören nicht dazu und bleiben ohne Namen
            if (!(view is DocumentView))
            {
                _pane.Name = view.GetType().Name;
            }
            group.Items.Add(_pane);
            view.ViewContainer = this;
        }

        public event EventHandler Closed;

        public event CancelEventHandler Closing;

        public IViewContainerFactory Factory { get; private set; }

        public string Header
        {
            get { return (string)_pane.Header; }
            set { _pane.Header = value; }
        }

        public string ToolTip
        {
            get { return _pane.ToolTip as string; }
            set { _pane.ToolTip = value; }
        }

        public bool IsActiveContainer
        {
            get { return _docking.ActivePane == _pane; }
        }

        public bool IsVisible
        {
            get { return !_pane.IsHidden; }
            set { _pane.IsHidden = !value; }
        }

        public double Width
        {
            get { return _pane.Width; }
            set { _pane.Width = value; }
        }

        public double Height
        {
            get { return _pane.Height; }
            set { _pane.Height = value; }
        }

        public bool Float
        {
            get { return _pane.IsFloating; }
            set { _pane.IsFloating = value; }
        }

        /// <summary>
        /// Der Zustand des Fensters im DockingManager.
        /// </summary>
        public DockingState DockingState
        {
            get
            {
                if (_pane.IsHidden)
                {
                    return DockingState.Hidden;
                }
                if (_pane.IsFloating)
                {
                    return DockingState.Floating;
                }
                return _pane.IsPinned ? DockingState.Docked : DockingState.AutoHide;
            }
            set
            {
                _pane.IsHidden = value == DockingState.Hidden;
                _pane.IsFloating = value == DockingState.Floating;
                _pane.IsPinned = value != DockingState.AutoHide;
            }
        }

        public void Activate()
        {
            _docking.ActivePane = _pane;
        }

        /// <summary>
        /// Dockt das Fenster wieder an seinem Platz an und zeigt es.
        /// </summary>
        public void ResetLayout()
        {
            DockingState = DockingState.Docked;
        }

        /// <summary>
        /// Schließt das Fenster, wenn <see cref="Closing"/> es nicht verhindert.
        /// </summary>
        public void Dispose()
        {
            var e = new CancelEventArgs();
            Closing?.Invoke(this, e);
            if (e.Cancel)
            {
                return;
            }
            _pane.RemoveFromParent();
            Closed?.Invoke(this, EventArgs.Empty);
        }
    }
}
