/*
 * Keeps named docking layouts, each the string the docking manager returns from SaveLayout, in a
 * singleton created on first use. On creation it loads them from
 * ControlCollectionConfiguration\DefaultConfig.xml, and it rewrites that file after each Remove or
 * SaveCurrentLayout. It enumerates the layout names and raises a Reset CollectionChanged after
 * loading and after changes, so bound lists rebuild. A separate, unnamed layout captured when
 * entering full screen is restored when leaving it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Input;
using ZalroZo.UI.WPF.Services.Docking;
using System.Linq;

namespace ZalroZo.UI.WPF
{
    public class LayoutList : IEnumerable<string>, INotifyCollectionChanged
    {
        #region Fields (4)

        private static LayoutList _instance;
        private readonly Dictionary<string, string> _layouts;
        private IDockingManager _dockingManager;
        private string oldLayout;
        private string _layoutBeforeFullScreen;

        #endregion Fields

        #region Properties (2)

        public ICommand SetLayoutCommand { get; private set; }
        public static LayoutList Instance
        {
            // Created on first access; the constructor takes the first IDockingManager of the
            // application controller as it is at that moment.
            get { return _instance ?? (_instance = new LayoutList()); }
        }

        #endregion Properties

        #region Constructors (1)
#pragma warning disable 501

        private LayoutList()
        {
            _layouts = new Dictionary<string, string>();
            SetLayoutCommand = new Talrovel.Util.Patterns.MVVM.DelegateCommand<string>(SetLayout);
            _dockingManager = ApplicationCore.Current.ApplicationController.FirstOrDefault<IDockingManager>();
            Load();
        }


        #endregion Constructors

        #region Methods (18)

        // Public Methods (12)

        public void Add(string name, string layout)
        {
            if (!_layouts.ContainsKey(name))
            {
               // An existing name is kept unchanged, and Add neither notifies nor saves to disk.
               _layouts.Add(name, layout);
            }
        }

        public bool ContainsKey(string key)
        {
            return _layouts.ContainsKey(key);
        }

        public void DisableFullScreenLayout()
        {
            // Reloads the layout captured by EnableFullScreenLayout, so Enable must have run
            // first.
            _dockingManager.LoadLayout(_layoutBeforeFullScreen);

        }

        public void EnableFullScreenLayout()
        {
            // Captured before auto-hiding so the normal arrangement can be restored; it is not
            // stored among the named layouts.
            _layoutBeforeFullScreen = _dockingManager.SaveLayout();

            _dockingManager.SetAllViewToAutoHide();
        }

        public void Remove(string name)
        {
            if (_layouts.ContainsKey(name))
            {
                _layouts.Remove(name);
                OnCollectionChanged();
                Save();
            }
        }

        public void SaveCurrentLayout(string LayoutName)
        {
            string CurrentLayout = _dockingManager.SaveLayout();
            if (_layouts.ContainsKey(LayoutName))
            {
                // Overwrites an existing name or adds a new one, then notifies and rewrites the
                // file.
                _layouts[LayoutName] = CurrentLayout;
            }
            else
            {
                _layouts.Add(LayoutName, CurrentLayout);
            }
            oldLayout = LayoutName;
            OnCollectionChanged();
            Save();
        }

        public void SetLayout(string LayoutName)
        {
            if (!_layouts.ContainsKey(LayoutName))
            {
                return;
            }
            _dockingManager.LoadLayout(_layouts[LayoutName]);
        }

        // Private Methods (5)

        protected void Load()
        {
            // Without the file the list stays empty and no notification is raised.
            if (!File.Exists(@"ControlCollectionConfiguration\DefaultConfig.xml"))
            {
                return;
            }
            // Stored as a string[][] of [name, layout] pairs because XmlSerializer cannot
            // serialize a Dictionary.
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(string[][]));
            using (TextReader reader = new StreamReader(@"ControlCollectionConfiguration\DefaultConfig.xml"))
            {
                _layouts.Clear();
                object dictionary = ser.Deserialize(reader);
                if (dictionary is string[][])
                {
                    string[][] xdictionary = (string[][])dictionary;
                    // Each entry must have two elements and a non-null name. For a repeated name
                    // the first pair wins, e.g. [[A,x],[A,y]] gives A → x.
                    foreach (string[] entry in xdictionary.Where(d => d != null && d.Length == 2 && d[0] != null))
                    {
                        if (!_layouts.ContainsKey(entry[0]))
                        {
                            _layouts.Add(entry[0], entry[1]);
                        }
                    }
                    OnCollectionChanged();
                }
            }
        }

        protected void OnCollectionChanged()
        {
            NotifyCollectionChangedEventHandler handler = CollectionChanged;
            if (handler != null)
            {
                handler.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        protected void Save()
        {
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(string[][]));
            // Overwrites the whole file. The relative path resolves against the current directory,
            // which must contain the ControlCollectionConfiguration folder.
            using (TextWriter writer = new StreamWriter(@"ControlCollectionConfiguration\DefaultConfig.xml"))
            {
                ser.Serialize(writer, _layouts.Select(d => new[] { d.Key, d.Value }).ToArray());
            }
        }


        #endregion Methods

        #region Interfaces

        #region IEnumerable<string>

        public IEnumerator<string> GetEnumerator()
        {
            // Yields the layout names only, not the layout strings.
            foreach (string item in _layouts.Keys)
            {
                yield return item;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion IEnumerable<string>
        #endregion Interfaces

        #region Events (1)

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        #endregion Events
    }
}
