/*
 * Presents a toolbar set's ShortCutCollection as pairs of control id and key gesture without
 * copying it, so reads and writes go straight to the wrapped collection. The indexer replaces a
 * control's shortcut by removing the one found for that id and then adding a new ShortCut. Change
 * notification is hooked onto the wrapped collection only while this dictionary has subscribers.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Input;

namespace Talrovel.Util.ToolBars.ToolBarControls
{
    /// <summary>
    /// The shortcuts of a toolbar set seen as pairs of control id and key gesture.
    /// </summary>
    public class ShortCutDictionary : IEnumerable<KeyValuePair<string, KeyGesture>>, INotifyCollectionChanged
    {
        private readonly ShortCutCollection _shortCuts;
        /// <summary>
        /// Subscribers of CollectionChanged. While it is null, this dictionary is not attached to
        /// the wrapped collection's event, so a dictionary nobody listens to holds no subscription
        /// on it.
        /// </summary>
        private NotifyCollectionChangedEventHandler _collectionChanged;

        internal ShortCutDictionary(ShortCutCollection shortCuts)
        {
            _shortCuts = shortCuts;
        }

        /// <summary>
        /// The key gesture of the control, null for a control without shortcut; setting it replaces
        /// the control's shortcut.
        /// </summary>
        public KeyGesture this[string toolId]
        {
            get
            {
                var shortCut = _shortCuts.GetShortCut(toolId);
                return shortCut != null ? shortCut.KeyGesture : null;
            }
            set
            {
                // Removing first lets the new gesture replace the old one rather than sit beside
                // it. Assigning null only clears the shortcut: this["Save"] = null removes Save's
                // shortcut and adds nothing.
                Remove(toolId);
                if (value != null)
                    _shortCuts.Add(new ShortCut(value, toolId));
            }
        }

        public bool Remove(string toolId)
        {
            var shortCut = _shortCuts.GetShortCut(toolId);
            // No shortcut for the id gives false and leaves the collection untouched.
            if (shortCut == null)
                return false;
            _shortCuts.Remove(shortCut);
            return true;
        }

        public IEnumerator<KeyValuePair<string, KeyGesture>> GetEnumerator()
        {
            foreach (ShortCut shortCut in _shortCuts)
                yield return new KeyValuePair<string, KeyGesture>(shortCut.ToolId, shortCut.KeyGesture);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Raised (as Reset) when the shortcuts change.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add
            {
                // Attach only on the first subscriber, so the forwarder is hooked once however
                // many handlers join.
                if (_collectionChanged == null)
                    _shortCuts.CollectionChanged += ShortCuts_CollectionChanged;
                _collectionChanged += value;
            }
            remove
            {
                _collectionChanged -= value;
                // Detach once the last subscriber has left.
                if (_collectionChanged == null)
                    _shortCuts.CollectionChanged -= ShortCuts_CollectionChanged;
            }
        }

        /// <summary>
        /// Every kind of change is forwarded as Reset with this dictionary as sender, so listeners
        /// must reread all pairs rather than apply an item change.
        /// </summary>
        void ShortCuts_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var handler = _collectionChanged;
            if (handler != null)
                handler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
