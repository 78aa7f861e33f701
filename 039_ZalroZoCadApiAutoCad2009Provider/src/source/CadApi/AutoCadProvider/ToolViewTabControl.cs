using System.Windows;
using System.Windows.Controls;

namespace ZalroZo.CadApi.AutoCadProvider
{
    /// <summary>
    /// The tabs of the studio's tool views beside the embedded AutoCAD, placed on the screen through the window that
    /// holds them.
    /// </summary>
    internal class ToolViewTabControl : UserControl
    {
        public ToolViewTabControl()
        {
            TabControl = new TabControl();
            Content = TabControl;
        }

        public TabControl TabControl { get; private set; }

        /// <summary>
        /// Moves the window that holds the tabs to the left screen position.
        /// </summary>
        public void SetLeft(double left)
        {
            var window = Parent as Window;
            if (window != null)
            {
                window.Left = left;
            }
        }

        /// <summary>
        /// Moves the window that holds the tabs to the top screen position.
        /// </summary>
        public void SetTop(double top)
        {
            var window = Parent as Window;
            if (window != null)
            {
                window.Top = top;
            }
        }
    }
}
