using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace Talrovel.Util.ToolBars.ToolBarItems
{
    /// <summary>
    /// State information for the ItemContainer: where does it belong, how it is docked, etc.
    /// </summary>
    public class TalrovelToolBar : ToolbarItemCollection
    {
        /// <summary>
        /// Backing delegates for the custom event accessors. The On... methods raise them.
        /// </summary>
        private EventHandler BeforeTrayIdChanged_;
        private EventHandler AfterTrayIdChanged_;

        int _band;
        int _bandIndex;
        string _trayID;

        /// <summary>
        /// Gets or sets the band (=row or column) on which this control is drawn
        /// This property is for internal use only!
        /// Zero-based.
        /// </summary>
        public int Band
        {
            get { return _band; }
            set
            {
                _band = value;
            }
        }


        /// <summary>
        /// Gets or sets the band index (=position in the row or column).
        /// This property is for internal use only!
        /// Zero-based.
        /// </summary>
        public int BandIndex
        {
            get { return _bandIndex; }
            set
            {
                _bandIndex = value;
            }
        }


        /// <summary>
        /// Setting this raises the before-event, stores the value, then raises the after-event and
        /// PropertyChanged. It does this even when the value does not change.
        /// </summary>
        public string TrayID
        {
            get
            {
                return _trayID;
            }
            set
            {
                // Handlers of the before-event still see the old TrayID and Tray.
                OnBeforeTrayIdChanged();
                _trayID = value;
                OnAfterTrayIdChanged();
                OnPropertyChanged("TrayID");
            }
        }

        #region members the other framework versions use

        private TalrovelToolBarView _view;

        /// <summary>
        /// The tray the toolbar is to be docked in (the tray registered under TrayID), if it is shown.
        /// </summary>
        public TalrovelToolBarTray Tray
        {
            get
            {
                TalrovelToolBarTray tray;
                // A null id, or an id not registered with the manager, gives null.
                if (_trayID != null && ToolBarManager.Instance.ToolBarTrays.TryGetValue(_trayID, out tray))
                    return tray;
                return null;
            }
        }

        /// <summary>
        /// The tray the toolbar is docked in now.
        /// </summary>
        public DependencyObject Parent { get; internal set; }

        /// <summary>
        /// Layout constraint for the tray: the band (1-based) the toolbar's controls are put in.
        /// </summary>
        public string ConstraintString
        {
            // Band is zero-based, so band 0 gives "1". Invariant culture keeps the digits the same
            // in every locale.
            get { return (_band + 1).ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// The view of the toolbar: a WPF ToolBar holding a control for each item.
        /// </summary>
        public TalrovelToolBarView View
        {
            // Built on first access and then reused. Copies made with the copy constructor get
            // their own view.
            get { return _view ?? (_view = new TalrovelToolBarView(this)); }
        }

        public ToolBar myToolBar
        {
            get { return View.myToolBar; }
        }

        /// <summary>
        /// Most columns the toolbar takes when shown on a tool panel.
        /// </summary>
        public int MaxColumn { get; set; }

        /// <summary>
        /// Kind of toolbar, kept when the toolbar set is cloned.
        /// </summary>
        public string Kind { get; set; }

        /// <summary>
        /// Set for toolbars the user made or changed.
        /// </summary>
        public bool UserDefined { get; set; }

        #endregion

        public event EventHandler BeforeTrayIdChanged
        {
            add { BeforeTrayIdChanged_ += value; }
            remove { BeforeTrayIdChanged_ -= value; }
        }

        public event EventHandler AfterTrayIdChanged
        {
            add { AfterTrayIdChanged_ += value; }
            remove { AfterTrayIdChanged_ -= value; }
        }

        protected void OnAfterTrayIdChanged()
        {
            if (AfterTrayIdChanged_ != null)
                AfterTrayIdChanged_(this, new EventArgs());
        }

        protected void OnBeforeTrayIdChanged()
        {
            if (BeforeTrayIdChanged_ != null)
                BeforeTrayIdChanged_(this, new EventArgs());
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // New items take this toolbar's ContextType before the base raises the event, so
            // handlers already see it. Items already in the toolbar are not updated.
            if (e.NewItems != null)
                foreach (ToolBarItem toolBarItem in e.NewItems)
                    toolBarItem.ContextType = this.ContextType;
            base.OnCollectionChanged(e);
        }

        /// <summary>
        /// Copies band, band index and tray id on top of the base copy.
        /// </summary>
        public TalrovelToolBar(TalrovelToolBar obj)
            : base(obj)
        {
            _band = obj._band;
            _bandIndex = obj._bandIndex;
            _trayID = obj._trayID;
        }

        public TalrovelToolBar()
        {

        }
        public override void LoadFromXElement(XElement element)
        {
            base.LoadFromXElement(element);
            // Both band attributes are required. A missing one throws NullReferenceException, and
            // non-numeric text throws FormatException.
            this._band = Convert.ToInt32(element.Attribute("band").Value);
            this._bandIndex = Convert.ToInt32(element.Attribute("bandindex").Value);
            // With no tray attribute, the toolbar is hidden and the previous tray id is kept.
            if (element.Attribute("tray") != null)
                this._trayID = element.Attribute("tray").Value;
            else
                this.Visibility = System.Windows.Visibility.Collapsed;
        }

        public override XElement ToXElement()
        {
            var result = base.ToXElement();
            result.Name = "toolbar";
            result.Add(new XAttribute("band", this._band), new XAttribute("bandindex", this._bandIndex));
            // A null or empty tray id is not written, so on reload that toolbar comes back
            // collapsed.
            if (!string.IsNullOrEmpty(_trayID))
                result.Add(new XAttribute("tray", this._trayID));
            return result;
        }

    }
}
