using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using Talrovel.Util.ToolBars.Commands;

namespace Talrovel.Util.ToolBars.ToolBarControls
{
    /// <summary>
    /// A control that runs a command: a button on toolbars, an entry in menus.
    /// </summary>
    public class ToolBarButton : ToolBarControl
    {
        /// <summary>
        /// The command the button runs, with its key gesture.
        /// </summary>
        public Command FullCommand { get; set; }

        /// <summary>
        /// A menu item that runs the button's command on the given target.
        /// </summary>
        public MenuItem CreateMenuItem(IInputElement commandTarget)
        {
            var menuItem = new MenuItem
                               {
                                   Header = DisplayName,
                                   ToolTip = ToolTip,
                                   Command = FullCommand,
                                   CommandTarget = commandTarget,
                                   IsEnabled = IsEnabled
                               };
            if (FullCommand != null && FullCommand.KeyGesture != null)
                menuItem.InputGestureText = FullCommand.KeyGesture.GetDisplayStringForCulture(CultureInfo.CurrentCulture);
            if (ImageUri != null)
                menuItem.Icon = MergedAsset.GetImageByUriAsImage(ImageUri.ToString());
            return menuItem;
        }
    }
}
