/*
 * Binds a key gesture to a tool ID and round-trips it through XML, writing the gesture as text
 * with KeyGestureConverter and reading it back the same way. The toolbar control is not stored;
 * each read of ToolBarControl looks it up by tool ID among the merged asset's controls.
 */
using System.Linq;
using System.Windows.Input;
using Talrovel.Util.ToolBars;
using Talrovel.Util.ToolBars.ToolBarControls;
using System.Xml.Linq;
using Talrovel.Web.Services;
using System.ComponentModel;

namespace Talrovel.Util.ToolBars
{
    public class ShortCut : INotifyPropertyChanged
    {
        /// <summary>
        /// Each instance holds its own converter, used only by KeyText.
        /// </summary>
        private readonly KeyGestureConverter _converter;
        private KeyGesture _keyGesture;
        private string _toolId;


        public ShortCut(Key key, ModifierKeys modifier, string toolId)
        {
            _converter = new KeyGestureConverter();
            this.KeyGesture = new KeyGesture(key, modifier);
            this.ToolId = toolId;
        }

        public ShortCut(KeyGesture keyGesture, string toolId)
        {
            _converter = new KeyGestureConverter();
            // Stores the gesture reference as given, which is what the property setter would also
            // do.
            this._keyGesture = keyGesture;
            this.ToolId = toolId;
        }
        public ShortCut()
        {
            _converter = new KeyGestureConverter();
        }

        public KeyGesture KeyGesture
        {
            get
            {
                return _keyGesture;

            }
            set
            {
                _keyGesture = value;
            }
        }

        public string ToolId
        {
            get
            {
                return _toolId;
            }
            set
            {
                _toolId = value;
            }
        }

        public string KeyText
        {
            get { return _converter.ConvertToString(KeyGesture); }
        }

        

        public ToolBarControl ToolBarControl
        {
            get
            {
                // Returns the first control whose ID equals ToolId, or null when none matches; it
                // is resolved anew on every read.
                return MergedAsset.Instance.ToolBarControls.FirstOrDefault(control => control.ID == ToolId);
            }
        }

        public static ShortCut FromXElement(XElement element)
        {
                // Needs Key and ToolId child elements; Key holds the converter's text form as
                // ToXElement writes it, such as Ctrl+C.
                KeyGestureConverter converter = new KeyGestureConverter();
                string key = element.Element("Key").Value;
                KeyGesture keyg = (KeyGesture)converter.ConvertFromString(key);

                string toolId = element.Element("ToolId").Value;

                ShortCut shortcut = new ShortCut(keyg, toolId);

                return shortcut;
           
        }

        public virtual XElement ToXElement()
        {
            XElement control = new XElement("ShortCut");
            control.SetValue(XElementExtensions.IMPORTANT_DATA, false);
            // KeyText uses the same converter format that FromXElement parses back.
            control.Add(new XElement("Key", KeyText));
            control.Add(new XElement("ToolId", ToolId));

            return control;
        }

        public ShortCut Clone()
        {
            // The clone is a new ShortCut around the same KeyGesture object, since the constructor
            // keeps the reference it is given.
            return new ShortCut(KeyGesture, ToolId);
        }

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
