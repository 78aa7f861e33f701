using Talrovel.Util.Automation;
using Talrovel.Util.ToolBars.ToolBarItems;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Talrovel.Util.ToolBars
{
    public class ToolbarItemContainerCollection<T>: IEnumerable<T>, INotifyCollectionChanged, INotifyPropertyChanged where T: ToolbarItemCollection
    {
        protected readonly ObservableCollection<T> _items;

        public IEnumerable<ToolbarItemCollection> MenuList 
        {
            get 
            {
                foreach (T item in _items)
                {
                    foreach (ToolbarItemCollection sitem in item.MenuList)
                    {
                        yield return sitem;
                    }
                }
            }
        }

        public virtual void Add(T item)
        {
            _items.Add(item);
            item.HierarchyChanged += new EventHandler(item_HierarchyChanged);
        }

        public virtual void Clear()
        {
            _items.Clear();
        }

        public IEnumerator<T> GetEnumerator()
        {
            foreach (T item in _items)
                yield return item;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (T item in _items)
                yield return item;
        }

        public virtual void Remove(T item)
        {
            _items.Remove(item);
            item.HierarchyChanged -= new EventHandler(item_HierarchyChanged);
        }


        public ToolbarItemContainerCollection()
        {
            _items = new ObservableCollection<T>();
            _items.CollectionChanged += new NotifyCollectionChangedEventHandler(_items_CollectionChanged);
        }

        void _items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("MenuList");
        }

        void item_HierarchyChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("MenuList");
        }


        public event NotifyCollectionChangedEventHandler CollectionChanged;


        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;
    }
}
