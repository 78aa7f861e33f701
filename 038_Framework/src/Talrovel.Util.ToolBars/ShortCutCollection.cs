using Talrovel.Util.ToolBars.ToolBarControls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using System.Xml.Linq;


namespace Talrovel.Util.ToolBars
{
    /// <summary>
    /// This collection contains the ShortCut-Items a user could use in an application.
    /// </summary>
    public class ShortCutCollection : IEnumerable<ShortCut>, INotifyCollectionChanged
    {
        /// <summary>
        /// Wrapped so callers only get Add and Remove plus the forwarded change events.
        /// </summary>
        private readonly ObservableCollection<ShortCut> _shortcuts;


        public ShortCutCollection()
        {
            _shortcuts = new ObservableCollection<ShortCut>();
            // Change events are forwarded with the inner collection as sender.
            _shortcuts.CollectionChanged += new NotifyCollectionChangedEventHandler(_shortcuts_CollectionChanged);
        }

        /// <summary>
        /// Copy of another collection: holds copies of its shortcuts.
        /// </summary>
        public ShortCutCollection(ShortCutCollection obj)
            : this()
        {
            // Adds clones rather than the source's ShortCut instances.
            foreach (ShortCut shortCut in obj)
                Add(shortCut.Clone());
        }

        public XElement ToXElement()
        {
            // LoadFromXElement reads children named "ShortCut", so the elements written here must
            // carry that name to round-trip.
            return new XElement("shortcuts", _shortcuts.Select(shortCut => shortCut.ToXElement()));
        }

        public void LoadFromXElement(XElement element)
        {
            // Appends without clearing or checking duplicates. Loading twice doubles the entries.
            foreach (XElement shortCut in element.Elements("ShortCut"))
                Add(ShortCut.FromXElement(shortCut));
        }

        /// <summary>
        /// No duplicate check. Callers use ShortCutExists or HasConfictWithExistingShortCut first.
        /// </summary>
        public void Add(ShortCut shortCut)
        {
            this._shortcuts.Add(shortCut);
        }

        public void Remove(ShortCut shortCut)
        {
            this._shortcuts.Remove(shortCut);
        }
        
        /// <summary>
        /// This method checks if a certain shortcut already exists.
        /// </summary>
        public bool ShortCutExists(KeyGesture keyGesture)
        {
            // A null gesture counts as not existing instead of throwing.
            if (keyGesture == null)
            {
                return false;
            }

            return ShortCutExists(keyGesture.Key, keyGesture.Modifiers);
        }


        /// <summary>
        /// This method checks if a shortcut with the given key and modifier key already exists.
        /// </summary>
        public bool ShortCutExists(Key key, ModifierKeys modifiers)
        {
            // Every stored shortcut needs a non-null KeyGesture, or these queries throw
            // NullReferenceException.
            var item = from c in this
                       where c.KeyGesture.Key == key && c.KeyGesture.Modifiers == modifiers
                       select c;

            return (item.Count() > 0);
        }

        /// <summary>
        /// This method checks if a shortcut for a given toolId already exists.
        /// </summary>
        public bool ShortCutExists(string toolId)
        {
            // Compared with ==, i.e. ordinal and case-sensitive. A null toolId matches only
            // shortcuts whose ToolId is null.
            var item = from c in this
                       where c.ToolId == toolId
                       select c;

            return (item.Count() > 0);
        }
        /// <summary>
        /// This function returns a value that indicates whether the given shortcut will conflict with an already existing shortcut. 
        /// This occurs when the keygesture is the same, but the toolId is different.
        /// </summary>
        /// <param name="shortcut">The shortcut being checked.</param>
        public bool HasConfictWithExistingShortCut(ShortCut shortcut)
        {
            // The same gesture on the same tool is no conflict, so re-adding a tool's own shortcut
            // passes.
            var item = from c in this
                       where (c.KeyGesture.Key == shortcut.KeyGesture.Key && c.KeyGesture.Modifiers == shortcut.KeyGesture.Modifiers && c.ToolId != shortcut.ToolId)
                       select c;

            return (item.Count() > 0);   
        }


        /// <summary>
        /// This method retrieves the toolbarcontrol of a certain keygesture.
        /// </summary>
        public ToolBarControl GetToolbarControl(KeyGesture keyGesture)
        {
            if (keyGesture == null)
            {
                return null;
            }

            return GetToolbarControl(keyGesture.Key, keyGesture.Modifiers);
        }


        /// <summary>
        /// This method retrieves the toolbarcontrol of a certain key and modifier combination
        /// </summary>
        public ToolBarControl GetToolbarControl(Key key, ModifierKeys modifiers)
        {
            var shortcuts = from c in this
                            where c.KeyGesture.Key == key && c.KeyGesture.Modifiers == modifiers
                            select c;
            // If several shortcuts share the gesture, the one added first wins.
            if (shortcuts.Count() == 0)
            {
                return null;
            }
            else
            {
                ShortCut spec = shortcuts.First();

                return spec.ToolBarControl;
            }
        }

        /// <summary>
        /// This method retrieves the toolbarcontrol based on the given shortcut, if the shortcut is available
        /// </summary>
        /// <example>For instance, if the shortcut refers to Key.C and ModifierKeys.Ctrl, the toolbarcontrol (of the toolbar item) will be returned.</example>
        public ToolBarControl GetToolbarControl(ShortCut shortcut)
        {
            // A shortcut without a gesture gives null.
            if (shortcut.KeyGesture != null)
            {
                return GetToolbarControl(shortcut.KeyGesture);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// This method obtains a toolbarcontrol based on a keyeventargs, if the shortcut is known.
        /// </summary>
        /// <example>For instance, if the KeyEventArgs refers to Key.C and ModifierKeys.Ctrl, the toolbarcontrol (of the toolbar item) will be returned.</example>
        public ToolBarControl GetToolbarControl(KeyEventArgs e)
        {
           // While Alt is held, WPF reports Key.System and puts the real key in SystemKey, so that
           // key is compared. Modifiers come from the keyboard's current state.
           var shortcuts = from c in this
                        where c.KeyGesture.Key == (e.Key == Key.System ? e.SystemKey : e.Key) && c.KeyGesture.Modifiers == e.KeyboardDevice.Modifiers 
                        select c;

           if (shortcuts.Count() == 0) return null;

           ShortCut spec = shortcuts.First();

           return spec.ToolBarControl;
        }


        /// <summary>
        /// This method obtains a shortcut based on a key and modifier key.
        /// </summary>
        public ShortCut GetShortCut(Key key, ModifierKeys modifiers)
        {
            // The first match in insertion order is returned, null if none.
            var shortcuts = from c in this
                            where c.KeyGesture.Key == key && c.KeyGesture.Modifiers == modifiers
                            select c;
            if (shortcuts.Count() == 0)
                return null;


            ShortCut spec = shortcuts.First();

            return spec;
        }

        /// <summary>
        /// This method obtains a shortcut by the given toolId.
        /// </summary>
        public ShortCut GetShortCut(string toolId)
        {
            var shortcuts = from c in this
                            where c.ToolId == toolId
                            select c;
            if (shortcuts.Count() == 0)
                return null;
            
            ShortCut spec = shortcuts.First();

            return spec;
        }


        void _shortcuts_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (CollectionChanged != null)
            {
                CollectionChanged(sender, e);
            }
        }

        /// <summary>
        /// This walks the inner collection directly. Adding or removing during enumeration throws
        /// InvalidOperationException.
        /// </summary>
        public IEnumerator<ShortCut> GetEnumerator()
        {
            foreach (ShortCut shortcut in _shortcuts)
                yield return shortcut;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (ShortCut shortcut in _shortcuts)
                yield return shortcut;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;
    }
}
