/*
 * Empty WPF UserControl base class that the command option panels in these views derive from.
 */
using System.Windows.Controls;

namespace ZalroZo.CadEditor.Views.Haustechnik
{
    public class CommandOptionsControl : UserControl
    {
        public CommandOptionsControl()
        {
        }
    }
}
