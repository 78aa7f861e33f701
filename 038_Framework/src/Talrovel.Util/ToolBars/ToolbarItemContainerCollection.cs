/*
 * Wraps an observable list of ToolbarItemCollection-derived items, writes it to and reads it from
 * XML under an overridable element name, and flattens every item's MenuList into one sequence.
 * Collection changes are relayed with this collection as sender. Both those changes and any item's
 * HierarchyChanged raise PropertyChanged for MenuList, so bindings re-read it.
 */
using Talrovel.Util.Automation;
using Talrovel.Util.ToolBars.ToolBarItems;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace Talrovel.Util.ToolBars
{
    public class ToolbarItemContainerCollection<T>: IEnumerable<T>, INotifyCollectionChanged, INotifyPropertyChanged where T: ToolbarItemCollection
    {
        protected readonly ObservableCollection<T> _items;

        /// <summary>
        /// Built lazily on each enumeration, yielding each item's menu entries in item order.
        /// </summary>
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
            // This subscription lets a change inside an item refresh MenuList; Remove detaches it
            // with an equal delegate.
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

        /// <summary>
        /// Copy of another collection: holds the same items.
        /// </summary>
        public ToolbarItemContainerCollection(ToolbarItemContainerCollection<T> obj)
            : this()
        {
            // The items themselves are shared with the source collection rather than copied, and
            // each one gets its HierarchyChanged handler here.
            foreach (T item in obj)
                Add(item);
        }

        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// Name of the element the collection is written as; a toolbar set keeps its tool panels in
        /// this collection (&lt;panels&gt;), derived collections name their own.
        /// </summary>
        protected virtual string ElementName
        {
            get { return "panels"; }
        }

        public XElement ToXElement()
        {
            // Each item writes its own element; a derived collection changes only the outer
            // element name, by overriding ElementName.
            return new XElement(ElementName, _items.Select(item => item.ToXElement()));
        }

        /// <summary>
        /// Adds an item for each child element, read by the item itself.
        /// </summary>
        public void LoadFromXElement(XElement element)
        {
            // Every child element becomes one item, whatever its name, appended after the existing
            // items; the collection is not cleared first.
            foreach (var child in element.Elements())
            {
                // T needs a public parameterless constructor, or CreateInstance throws a
                // MissingMethodException.
                T item = Activator.CreateInstance<T>();
                item.LoadFromXElement(child);
                Add(item);
            }
        }

        void _items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyCollectionChangedEventHandler handler = CollectionChanged;
            // The sender passed on is this wrapper, not the inner ObservableCollection.
            if (handler != null)
                handler(this, e);
            // Any add, remove or clear can change the flattened list, so MenuList is announced
            // after every relay.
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
