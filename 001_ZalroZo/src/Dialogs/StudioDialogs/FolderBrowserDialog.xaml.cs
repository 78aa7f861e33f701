using System.Windows;
using ZalroZo.UI.WPF.Controls.ExplorerTreeView;

namespace ZalroZo.UI.WPF.Dialogs.StudioDialogs
{
    /// <summary>
    /// Represents a standard folder browser dialog.
    /// </summary>
    public partial class FolderBrowserDialog : StudioBaseDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FolderBrowserDialog"/> class.
        /// </summary>
        /// <param name="initialDirectory">The initial directory.</param>
        public FolderBrowserDialog(string initialDirectory)
        {
            InitializeComponent();
            // Set after InitializeComponent, because ExplorerTree exists only once the XAML is
            // loaded.
            ExplorerTree.InitialDirectory = initialDirectory;
        }

        /// <summary>
        /// Gets the selected directory.
        /// </summary>
        /// <value>
        /// The selected directory.
        /// </value>
        public string SelectedDirectory { 
            // Read from the tree each time, so it gives the tree's current path.
            get { return ExplorerTree.Path; }
        }
    }
}
