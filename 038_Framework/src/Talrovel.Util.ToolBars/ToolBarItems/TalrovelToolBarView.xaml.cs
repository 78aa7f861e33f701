using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Talrovel.Util.ToolBars.ToolBarControls;

namespace Talrovel.Util.ToolBars.ToolBarItems
{
    /// <summary>
    /// View of a toolbar: its ToolBar (myToolBar) holds a button for each control and a separator for
    /// each separator of the toolbar. Trays take these elements over when the toolbar is docked.
    /// </summary>
    public partial class TalrovelToolBarView : UserControl
    {
        public TalrovelToolBarView(TalrovelToolBar toolbar)
        {
            InitializeComponent();
            DataContext = toolbar;
            foreach (ToolBarItem item in toolbar)
                myToolBar.Items.Add(CreateElement(item));
        }

        /// <summary>
        /// The element for an item. A control read from a file stands for the registered control with its
        /// ID, whose text and command the button shows.
        /// </summary>
        static UIElement CreateElement(ToolBarItem item)
        {
            if (item is ToolBarSeparator)
                return new Separator();

            ToolBarControl registered;
            if (item.ID != null && ToolBarManager.Instance.ToolBarControls.TryGetValue(item.ID, out registered))
                item = registered;

            var button = new Button { DataContext = item, Content = item.DisplayName, ToolTip = item.ToolTip };
            var toolBarButton = item as ToolBarButton;
            if (toolBarButton != null)
                button.Command = toolBarButton.FullCommand;
            button.SetBinding(VisibilityProperty, new Binding("Visibility"));
            button.SetBinding(IsEnabledProperty, new Binding("IsEnabled"));
            return button;
        }
    }
}
