using System.Collections.Generic;
using System.Windows;
using Talrovel.Util.ToolBars.ToolBarItems;

namespace Talrovel.Util.ToolBars.Dialogs
{
    /// <summary>
    /// Asks for the name of a new toolbar and the panel it belongs to.
    /// </summary>
    public partial class CreateToolbar : Window
    {
        public CreateToolbar(List<string> panelNames)
        {
            InitializeComponent();
            cbPanels.ItemsSource = panelNames;
        }

        /// <summary>
        /// The toolbar made on OK: named as entered, grouped under the chosen panel.
        /// </summary>
        public TalrovelToolBar NewToolbar { get; private set; }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(tbName.Text))
                return;
            NewToolbar = new TalrovelToolBar
                             {
                                 ID = tbName.Text,
                                 DisplayName = tbName.Text,
                                 Tag = cbPanels.SelectedItem,
                                 UserDefined = true
                             };
            DialogResult = true;
        }
    }
}
