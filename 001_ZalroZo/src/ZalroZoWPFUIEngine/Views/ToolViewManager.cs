using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Docking;
using ZalroZo.Services;
using ZalroZo.UI.WPF.Services.Docking;
using ZalroZo.UI.WPF.Views.Container;

namespace ZalroZo.UI.WPF.Views
{
    public sealed class ToolViewManager : IEnumerable<ToolView>, INotifyCollectionChanged, IDisposable
    {
        #region Fields

        private readonly IViewContainerFactory _viewContainerFactory;
        private readonly List<ToolView> _toolViews;
        private readonly DockManagerWrapper _dockingManager;

        #endregion


        public void Dispose() 
        {
            _toolViews.ForEach(view => view.Dispose());
            _toolViews.Clear();
        }

        #region Collection-like functions

        public IEnumerator<ToolView> GetEnumerator()
        {
            return this._toolViews.GetEnumerator();
        }

        public T GetView<T>() 
        {
            return (T)(object)((IEnumerable<ToolView>) this)
                .SingleOrDefault(v => v.GetType() == typeof (T));
        }

        public void RefreshViews()
        {
            // die Listen der Views (z.B. das Menü der Werkzeugfenster) lesen sie neu
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Legt eine Tool-View an und zeigt sie in einem Fenster im angegebenen Bereich des DockingManagers
        /// (ohne DockingManager in dem Fenster, das die Fabrik der View-Container anlegt).
        /// </summary>
        /// <typeparam name="T">Der Typ der View.</typeparam>
        /// <param name="header">Der Kopftext des Fensters.</param>
        /// <param name="initialLocation">Der Bereich, in dem das Fenster zuerst angezeigt wird.</param>
        /// <param name="toolTip">Der Tooltip des Fensters.</param>
        public T Create<T>(string header, PaneLocation initialLocation, string toolTip) where T : ToolView, new()
        {
            var view = new T { Header = header, ViewName = header };
            if (_dockingManager == null)
                _viewContainerFactory.CreateViewContainer(view).ToolTip = toolTip;
            else
                new DefaultViewContainer(_viewContainerFactory, _dockingManager.DockingManager, GetPaneGroup(initialLocation), view) { ToolTip = toolTip };
            _toolViews.Add(view);
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, view));
            return view;
        }

        #endregion

        #region Constructor

        public ToolViewManager(IViewContainerFactory viewContainerFactory)
        {
            _toolViews = new List<ToolView>();
            this._viewContainerFactory = viewContainerFactory;
        }

        /// <summary>
        /// Legt die Tool-Views im DockingManager an; wechselt das aktive Projekt, werden die Views aufgefrischt.
        /// </summary>
        public ToolViewManager(DockManagerWrapper dockingManager, IProjectServices projectServices)
            : this((IViewContainerFactory)null)
        {
            _dockingManager = dockingManager;
            projectServices.ActiveProjectChanged += (sender, e) => RefreshViews();
        }

        #endregion

        #region Private Members
        private RadPaneGroup GetPaneGroup(PaneLocation location)
        {
            DockState dockState = location == PaneLocation.Left ? DockState.DockedLeft
                : location == PaneLocation.Right ? DockState.DockedRight
                : location == PaneLocation.Top ? DockState.DockedTop
                : DockState.DockedBottom;
            return _dockingManager.DockingManager.Items.OfType<RadSplitContainer>()
                .Where(container => container.InitialPosition == dockState)
                .SelectMany(container => container.Items.OfType<RadPaneGroup>())
                .First();
        }

        private bool IsPublicInstantiable(Type t)
        {
            return t.IsPublic
                   && !t.IsInterface
                   && !t.IsEnum
                   && !t.IsSerializable
                   && !t.IsAbstract
                   && t.BaseType != null;
        }
        #endregion

        #region IEnumerable
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion

        #region Implementation of INotifyCollectionChanged

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        #endregion

        /// <summary>
        /// Die Werkzeugfenster des Studios, wie seine Dienste sie führen (<c>null</c>, wenn das Studio keine hat).
        /// </summary>
        public static ToolViewManager GetFor(IServiceProvider services)
        {
            return (ToolViewManager)services.GetService(typeof(ToolViewManager));
        }
    }
}
