using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using ZalroZo.UI.WPF.Views.Container;

namespace ZalroZo.UI.WPF.Views
{
    public sealed class ToolViewManager : IEnumerable<ToolView>, INotifyCollectionChanged, IDisposable
    {
        #region Fields

        private readonly IViewContainerFactory _viewContainerFactory;
        private readonly List<ToolView> _toolViews;

        #endregion


        public void Dispose() 
        {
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
            
        }

        #endregion

        #region Constructor

        public ToolViewManager(IViewContainerFactory viewContainerFactory)
        {
            _toolViews = new List<ToolView>();
            this._viewContainerFactory = viewContainerFactory;
        }

        #endregion

        #region Private Members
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
    }
}
