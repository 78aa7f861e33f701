/*
 * Stands in for a toolbar control. Its name, tooltip and images come from its own display name and
 * ImageUri, and it finds the real control in MergedAsset by matching ID.
 */
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using Talrovel.Util.ToolBars.ToolBarControls;

namespace Talrovel.Util.ToolBars.ToolBarItems {
    public class ToolBarPlaceHolder : ToolBarItem {

        public string DisplayName {
            get {
                return _displayName;
            }
            set {
                _displayName = value;
            }
        }

        /// <summary>
        /// Returns the display name, so the tooltip always reads the same as the name.
        /// </summary>
        public string ToolTip { 
            get {
                return _displayName;
            }
        }
       
        public ImageSource ImageSource {
            get {
                return MergedAsset.GetImageByUri(this.ImageUri.ToString());
            }
        }

        public Image Image {
            get {
                return MergedAsset.GetImageByUriAsImage(this.ImageUri.ToString());
            }
        }

        /// <summary>
        /// Uses First, which throws InvalidOperationException when no control in MergedAsset has
        /// this item's ID.
        /// </summary>
        public ToolBarControl RelatedControl {
            get{
                    return MergedAsset.ToolBarControls.First(i => i.ID == this.ID);
                }
            
            
        }       

        public ToolBarPlaceHolder() {
        }

        public ToolBarPlaceHolder(ToolBarItem obj)  : base(obj) {
        }
    }
}
