/*
 * Wraps the control named ExplorerTreeControl in a WPF UserControl and passes its path out. When
 * the inner control reports a path change, the handler first raises PropertyChanged for Path, so
 * bindings reread it, and then raises PathChanged with this control as sender. Path is read live
 * from the inner control and is never stored here.
 */
using System;

using System.Windows;
using System.Windows.Controls;

using System.IO;
using System.ComponentModel;

namespace Talrovel.Util.WPF.Controls.Shell
{
    /// <summary>
    /// Interaction geïdentifieerd voor ExplorerTree.xaml
    /// </summary>
    public partial class ExplorerTree : UserControl, INotifyPropertyChanged
    {
        public ExplorerTree()
        {
            // InitializeComponent creates the named inner control, so it must run before the event
            // subscription below.
            InitializeComponent();
            ExplorerTreeControl.PathChanged += ExplorerTreeControl_PathChanged;
        }

        private void ExplorerTreeControl_PathChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("Path");
            if (PathChanged != null)
            {
                PathChanged(this, EventArgs.Empty);
            }
        }

        public string Path
        {
            get { return ExplorerTreeControl.Path; }
        }

        public void RefreshSelectedNode()
        {
            ExplorerTreeControl.RefreshSelectedNode();
        }

        public void RefreshParentNode()
        {
            ExplorerTreeControl.RefreshParentNode();
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        // Event raised when the path has changed
        public event EventHandler PathChanged;
    }
}
