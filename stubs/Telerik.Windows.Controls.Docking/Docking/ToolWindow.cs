// Stand-in for Telerik's Telerik.Windows.Controls.Docking.ToolWindow (Telerik UI for WPF is not served by any registry).
using System.Windows;

namespace Telerik.Windows.Controls.Docking
{
    /// <summary>
    /// The window a floating pane is shown in.
    /// </summary>
    public class ToolWindow : Window
    {
        public static readonly DependencyProperty AllowTransparencyProperty =
            DependencyProperty.Register("AllowTransparency", typeof(bool), typeof(ToolWindow), new PropertyMetadata(true));

        public static readonly DependencyProperty EnableAeroDropShadowProperty =
            DependencyProperty.Register("EnableAeroDropShadow", typeof(bool), typeof(ToolWindow), new PropertyMetadata(false));
    }
}
