// Stand-in for Telerik's RadWindow (Telerik UI for WPF, not served by any registry):
// the alert box is a plain WPF message box.
using System.Windows;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// Telerik's window; here only its predefined alert dialog.
    /// </summary>
    public class RadWindow
    {
        /// <summary>
        /// Shows a modal alert with the given text and an OK button.
        /// </summary>
        public static void Alert(object content)
        {
            MessageBox.Show(content != null ? content.ToString() : string.Empty);
        }
    }
}
