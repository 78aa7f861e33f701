using System;
using System.IO;
using System.Windows.Forms;
using System.Windows.Threading;

namespace Talrovel.Util.WPF.Controls.Shell
{
    public partial class ExplorerTreeView : UserControl
    {
        public ExplorerTreeView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only nodes whose Tag holds a ShellItem raise PathChanged; other selections pass
        /// silently.
        /// </summary>
        void treeWnd_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null) return;
            ShellItem shellItem = e.Node.Tag as ShellItem;

            if (shellItem == null)
                return;
            OnPathChanged();
        }

        // The current path has changed
        private void OnPathChanged()
        {
            if (PathChanged != null)
            {
                // Listeners get a null sender and an empty argument; ExplorerTree re-raises the
                // event with itself as sender.
                PathChanged(null, EventArgs.Empty);
            }
        }

        public event EventHandler PathChanged;

        // This code adds the root nodes to the TreeView
        private void LoadRootNodes()
        {
            // Builds two levels: "All folders" holding the desktop item, with "My computer" as its
            // only child. The My computer item takes the desktop item as its parent.
            IdList fileSystemRootIdList;
            IdList desktopIdList;
            IdList controlPanelIdList;
            ShellItem shellRootItem;
            TreeNode myComputerNode;
            // Get the Desktop's PIDL
            desktopIdList = NativeMethods.GetDesktopIdList();
            // Get the file system root PIDL
            fileSystemRootIdList = NativeMethods.GetMyComputerIdList();

            // Get the Control Panel's PIDL
            controlPanelIdList = NativeMethods.GetControlPanelIdList();
            // Create a ShellItem for the desktop
            shellRootItem = new ShellItem(null, desktopIdList, shellDataCacheFull);
            // Create a node to show the desktop
            myComputerNode = new TreeNode("All folders", 0, 0);
            // Store the Desktop ShellItem in the Tag property
            myComputerNode.Tag = shellRootItem;
            // Add the desktop node to the tree
            treeWnd.Nodes.Add(myComputerNode);

            // Create a ShellItem for the file system root
            shellRootItem = new ShellItem(shellRootItem, fileSystemRootIdList, shellDataCacheFull);
            // Create a rootnode to show the file system root
            TreeNode fileSystemRootNode = new TreeNode("My computer", 0, 0);
            // Store the Desktop ShellItem in the Tag property
            fileSystemRootNode.Tag = shellRootItem;
            // Add the file system root node to the tree
            myComputerNode.Nodes.Add(fileSystemRootNode);
        }

        #region Public interface

        // Full path to the selected item
        public string Path
        {
            get
            {
                // Returns null while nothing is selected.
                if (treeWnd.SelectedNode != null)
                {
                    return (treeWnd.SelectedNode.Tag as ShellItem).FullPath;
                }
                return null;

            }
        }
        public System.Drawing.Color TreeBackgroundColor
        {
            get { return treeWnd.BackColor; }
            set { treeWnd.BackColor = value; }
        }

        public System.Drawing.Color TreeForegroundColor
        {
            get { return treeWnd.ForeColor; }
            set { treeWnd.ForeColor = value; }
        }
        #endregion

        #region Dispose
        /// <summary> 
        /// Verwijder alle gebruikte resources.
        /// </summary>
        /// <param name="disposing">true als beheerde resources moeten worden verwijderd; anders false.</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            treeWnd = new ExplorerTreeViewWnd();
            treeWnd.Dock = DockStyle.Fill;
            Controls.Add(treeWnd);
            // CreateHandle forces the handle to be generated now
            // otherwise it doesn't get generated until control is added
            // to parent & hence system imagelist doesn't get attached
            IntPtr h = this.Handle;
            shellDataCacheFull.Init();
            // Update the tree with the icons from the system imagelist
            treeWnd.ImageList = shellDataCacheFull.ShellSmallImageList;
            // Load our standard root folders, 
            // i.e. Desktop & My Computer
            this.LoadRootNodes();
            // After that, we need to monitor when the user selects
            // new items in the tree.
            treeWnd.AfterSelect += new TreeViewEventHandler(treeWnd_AfterSelect);
        }

        #endregion

        #endregion

        /// <summary>
        /// A null selection reaches RefreshNode, which ignores it.
        /// </summary>
        public void RefreshSelectedNode()
        {
            RefreshNode(treeWnd.SelectedNode);
        }

        /// <summary>
        /// The root has no parent, so selecting it leaves nothing to refresh.
        /// </summary>
        public void RefreshParentNode()
        {
            if (treeWnd.SelectedNode != null)
                RefreshNode(treeWnd.SelectedNode.Parent);
        }

        // Reads the sub folders of a node again (of My computer: the drives);
        // the root node "All folders" holds My computer only
        private void RefreshNode(TreeNode node)
        {
            // The root node is never refreshed, because its only child is the fixed My computer
            // node.
            if (node == null || node.Parent == null)
                return;
            ShellItem shellItem = (ShellItem)node.Tag;
            string path = shellItem.FullPath;
            string[] folders;
            try
            {
                // An empty FullPath stands for My computer and lists the logical drives instead of
                // sub folders.
                folders = path.Length > 0 ? Directory.GetDirectories(path) : Directory.GetLogicalDrives();
            }
            catch (UnauthorizedAccessException)
            {
                // On access or IO errors the node keeps its current children, since Clear has not
                // run yet.
                return;
            }
            catch (IOException)
            {
                return;
            }
            // Clearing first keeps a repeated refresh from adding the same folders twice.
            node.Nodes.Clear();
            foreach (string folder in folders)
            {
                // DirectoryInfo.Name keeps the last path segment: "C:\Users" shows as "Users", and
                // a drive "C:\" keeps "C:\".
                TreeNode folderNode = new TreeNode(new DirectoryInfo(folder).Name, 0, 0);
                // New items take the refreshed node's item as parent, so the ShellItem chain
                // matches the tree.
                folderNode.Tag = new ShellItem(shellItem, NativeMethods.GetIdList(folder), shellDataCacheFull);
                node.Nodes.Add(folderNode);
            }
        }

        private System.ComponentModel.IContainer components;

        private ExplorerTreeViewWnd treeWnd;
    }
}
