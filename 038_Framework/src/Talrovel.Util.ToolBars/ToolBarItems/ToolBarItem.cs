/*
 * Base of menu, toolbar and panel items. Each item holds an id, display name, context type,
 * tooltip and order, plus a visibility dependency property, and it reads and writes itself as an
 * XML element. Every new item subscribes to ToolBarContext.ToolBarContextChanged, which re-raises
 * PropertyChanged for IsVisible so that bindings read it again. Derived collections call base
 * LoadFromXElement and ToXElement, then add their own attributes and rename the element.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Talrovel.Util.ToolBars.Metadata;
using Talrovel.Util.ToolBars.ToolBarControls;
using Talrovel.Util.ToolBars.ToolBarControls.ToolBarMessage;
using Talrovel.Util.ToolBars.ToolBarControls.ToolBarMessage.ToolMessageArgs;

namespace Talrovel.Util.ToolBars.ToolBarItems
{
    public abstract class ToolBarItem:DependencyObject,INotifyPropertyChanged
    {
        protected string _displayName;
        private Type _contextType;

        public Type ContextType
        {
            get { return this._contextType; }
            set
            {
                this._contextType = value;
            }
        }

        
        public virtual string DisplayName
        {
            get
            { 
                return this._displayName; 
            }
            set 
            { 
                this._displayName = value;
            }
        }



        string id;
        public string ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }


        /// <summary>
        /// Defaults to true, and every change goes through OnIsVisibleChanged.
        /// </summary>
        public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.Register("IsVisible", typeof(bool), typeof(ToolBarItem), new PropertyMetadata(true, new PropertyChangedCallback(OnIsVisibleChanged)));

        private string _toolTip;
        public bool IsVisible
        {
            get
            {
                return (bool)this.GetValue(IsVisibleProperty);
            }
            set
            {
                this.SetValue(IsVisibleProperty, value);
            }
        }

        public string ToolTip { get { return _toolTip; } set { _toolTip = value; OnPropertyChanged("ToolTip"); } }

        public Image Image { get; private set; }

        public int OrderID { get; set; }

        public Visibility Visibility { get; protected set; }

        /// <summary>
        /// Compares the current set's ID with the context type's full name. With the default
        /// typeof(string), only a set whose ID is "System.String" matches.
        /// </summary>
        public bool IsAvailableInCurrentContext
        {
            get { return DockingManager.CurrentToolbarSet.ID == ContextType.FullName; }
        }

        #region members the other framework versions use

        private string _toolbarId;
        private uint _position;
        private ToolbarItemCollection _parentCollection;
        private string _automatorId;

        /// <summary>
        /// Id of the toolbar the item was put on.
        /// </summary>
        public string ToolbarId
        {
            get { return _toolbarId; }
            set { _toolbarId = value; OnPropertyChanged("ToolbarId"); }
        }

        /// <summary>
        /// Position of the item in its toolbar, as the toolbar editor numbers them.
        /// </summary>
        public uint Position
        {
            get { return _position; }
            set { _position = value; OnPropertyChanged("Position"); }
        }

        /// <summary>
        /// Where the item comes from (a default toolbar, cloned, imported).
        /// </summary>
        public Origin Origin { get; set; }

        /// <summary>
        /// The collection (menu, toolbar, panel) the item was added to.
        /// </summary>
        public virtual ToolbarItemCollection ParentCollection
        {
            get { return _parentCollection; }
            internal set { _parentCollection = value; }
        }

        public Uri ImageUri { get; set; }

        /// <summary>
        /// Id under which UI automation finds the item's view.
        /// </summary>
        public string AutomatorId
        {
            get { return _automatorId; }
            set { _automatorId = value; OnPropertyChanged("AutomatorId"); }
        }

        /// <summary>
        /// The merged toolbar controls and shortcuts of all parts of the application.
        /// </summary>
        public MergedAsset MergedAsset
        {
            // Every item returns the same shared MergedAsset instance.
            get { return MergedAsset.Instance; }
        }

        #endregion

        public ToolBarItem Clone()
        {
            // A shallow copy: reference fields such as the parent collection and image are shared
            // with the source. No constructor runs, so the clone gets no ToolBarContextChanged
            // subscription of its own.
            var result = this.MemberwiseClone() as ToolBarItem;

            return result;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void LoadFromXElement(XElement element)
        {
            // The id attribute is required; if it is absent, Attribute returns null and .Value
            // throws.
            this.id = element.Attribute("id").Value;

            // A missing visible attribute hides the item, even though the property's default is
            // true.
            if (element.Attribute("visible") != null)
                this.IsVisible = System.Convert.ToBoolean(element.Attribute("visible").Value);
            else
                this.IsVisible = false;

            // Without orderid, OrderID keeps whatever value it already had.
            if (element.Attribute("orderid") != null)
                this.OrderID = System.Convert.ToInt32(element.Attribute("orderid").Value);

        }

        /// <summary>
        /// d is the item whose IsVisible changed. Show or Hide is sent only when that item also
        /// implements IToolBarControl.
        /// </summary>
        private static void OnIsVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctr = d as IToolBarControl;
            if (ctr != null)
            {
                if ((bool)e.NewValue == true)
                    ctr.SendCommand(new ToolBarMessageInfo(ToolBarMessageType.Show));
                else
                    ctr.SendCommand(new ToolBarMessageInfo(ToolBarMessageType.Hide));
            }
        }


        public ToolBarItem()
        {
            ContextType = typeof(string);
            // Needed so that items re-announce IsVisible when the toolbar context changes.
            ToolBarContext.ToolBarContextChanged += Instance_ToolBarContextChanged;
        }

        /// <summary>
        /// Copies only display name, context type, id, tooltip, OrderID and IsVisible. ToolbarId,
        /// Position, Origin, ParentCollection, ImageUri and AutomatorId stay at their defaults.
        /// </summary>
        public ToolBarItem(ToolBarItem obj)
            : this()
        {
            this._displayName = obj._displayName;
            this._contextType = obj._contextType;
            this.id = obj.id;
            this._toolTip = obj._toolTip;
            this.OrderID = obj.OrderID;
            this.IsVisible = obj.IsVisible;
        }


        void Instance_ToolBarContextChanged(object sender, EventArgs e)
        {
            // The value itself is unchanged; this only makes listeners read IsVisible again.
            OnPropertyChanged("IsVisible");
        }

        public virtual XElement ToXElement()
        {
            // The element is named after the runtime type, for example TalrovelToolBar, until a
            // subclass renames it. A null id is written as "" and IsVisible as True or False,
            // which Convert.ToBoolean reads back.
            var result = new XElement(GetType().Name, new XAttribute("id", this.id ?? string.Empty), new XAttribute("visible", this.IsVisible), new XAttribute("orderid", this.OrderID));
            return result;
        }
    }
}
