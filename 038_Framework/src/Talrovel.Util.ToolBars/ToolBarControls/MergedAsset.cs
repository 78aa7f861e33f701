using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Talrovel.Util.ToolBars.ToolBarControls
{
    /// <summary>
    /// The toolbar controls of all parts of the application merged into one asset, with their
    /// shortcuts: the controls registered with the ToolBarManager and the shortcuts of the active
    /// toolbar set.
    /// </summary>
    public class MergedAsset
    {
        private static MergedAsset _instance;

        public static MergedAsset Instance
        {
            get { return _instance ?? (_instance = new MergedAsset()); }
        }

        public IEnumerable<ToolBarControl> ToolBarControls
        {
            get { return ToolBarManager.Instance.ToolBarControls.Values; }
        }

        /// <summary>
        /// Shortcuts by control id.
        /// </summary>
        public ShortCutDictionary ShortCuts
        {
            get { return new ShortCutDictionary(ToolBarManager.Instance.ActiveToolbarSet.ShortCuts); }
        }

        public static ImageSource GetImageByUri(string uri)
        {
            return new BitmapImage(new Uri(uri, UriKind.RelativeOrAbsolute));
        }

        public static Image GetImageByUriAsImage(string uri)
        {
            return new Image { Source = GetImageByUri(uri), Width = 16, Height = 16 };
        }
    }
}
