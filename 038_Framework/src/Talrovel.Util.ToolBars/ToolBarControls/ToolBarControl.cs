using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;
using Talrovel.Util.ToolBars.ToolBarControls.ToolBarMessage;
using Talrovel.Util.ToolBars.ToolBarControls.ToolBarMessage.ToolMessageArgs;
using Talrovel.Util.ToolBars.ToolBarItems;

namespace Talrovel.Util.ToolBars.ToolBarControls
{
    /// <summary>
    /// A command of the application as it appears in menus, on toolbars and on tool panels. The
    /// ToolBarManager registers the controls by their ID (the merged asset of all parts); menus,
    /// toolbars and panels are controls that hold controls.
    /// </summary>
    public class ToolBarControl : ToolBarItem, IToolBarControl
    {
        #region fields
        private string _alternativeText;
        private object _tag;
        private bool _isEnabled = true;
        private KeyGesture _shortCut;
        #endregion

        public ToolBarControl()
        {
        }

        public ToolBarControl(ToolBarItem obj)
            : base(obj)
        {
            var control = obj as ToolBarControl;
            if (control != null)
            {
                _alternativeText = control._alternativeText;
                _tag = control._tag;
                _isEnabled = control._isEnabled;
                _shortCut = control._shortCut;
            }
        }

        #region properties

        /// <summary>
        /// A second text the control is found by in the command browser.
        /// </summary>
        public string AlternativeText
        {
            get { return _alternativeText; }
            set { _alternativeText = value; OnPropertyChanged("AlternativeText"); }
        }

        /// <summary>
        /// The group of the control (the command browser's category, the toolbar and submenu it goes to).
        /// </summary>
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; OnPropertyChanged("Tag"); }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; OnPropertyChanged("IsEnabled"); }
        }

        /// <summary>
        /// The id under which the control stands in the merged asset: its ID.
        /// </summary>
        public string MergedId
        {
            get { return ID; }
        }

        /// <summary>
        /// The control as toolbar button, if it is one.
        /// </summary>
        public ToolBarButton Button
        {
            get { return this as ToolBarButton; }
        }

        /// <summary>
        /// The key gesture that calls the control, as the control knows it; the merged asset keeps
        /// the shortcuts of all controls (see InitalLoadFromMergedAsset).
        /// </summary>
        public KeyGesture ShortCut
        {
            get { return _shortCut; }
            set { _shortCut = value; }
        }

        #endregion

        #region methods

        /// <summary>
        /// Takes the control's shortcut from the merged asset.
        /// </summary>
        public void InitalLoadFromMergedAsset()
        {
            _shortCut = MergedAsset.ShortCuts[ID];
            OnShortcutChanged();
        }

        public void OnShortcutChanged()
        {
            OnPropertyChanged("ShortCut");
        }

        /// <summary>
        /// Makes all bindings to the control read it anew.
        /// </summary>
        public void RefreshAll()
        {
            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Shows or hides the control's views.
        /// </summary>
        public void SendCommand(ToolBarMessageInfo message)
        {
            Visibility = message.MessageType == ToolBarMessageType.Show ? Visibility.Visible : Visibility.Collapsed;
            OnPropertyChanged("Visibility");
        }

        /// <summary>
        /// Controls of every kind are written as &lt;ToolBarControl&gt;, the name collections read them by.
        /// </summary>
        public override XElement ToXElement()
        {
            var result = base.ToXElement();
            result.Name = "ToolBarControl";
            return result;
        }

        #endregion
    }
}
