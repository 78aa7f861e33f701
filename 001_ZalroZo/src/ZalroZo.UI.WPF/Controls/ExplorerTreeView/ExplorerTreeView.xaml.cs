/*
 * Shows fixed and ready network drives as a lazily filled folder tree and keeps it in step with
 * the Path dependency property. Setting Path, directly or through NavigateTo or the Loaded
 * handler, runs PathChanged. PathChanged builds the drive roots on first use, then expands and
 * selects the node for each folder name in the path. Each new node carries one placeholder string
 * child, and expanding it (FolderExpanded) or moving the selection away from it replaces that
 * placeholder with real sub-folder nodes. Selecting a node writes its full directory back into
 * Path.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZalroZo.UI.WPF.Controls.ExplorerTreeView
{
  /// <summary>
  /// Interaction logic for ExplorerTreeView.xaml
  /// </summary>
  public partial class ExplorerTreeView
  {
    #region Private Fields

    /// <summary>
    /// Directory navigated to when the control loads, and the fallback when NavigateTo gets null.
    /// It is a plain field, so setting it raises no change callback.
    /// </summary>
    private string _initialDirectory;

    #endregion

    #region Public Fields

    /// <summary>
    /// Identifies the <see cref="Path"/> dependency property.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", MessageId = "ZalroZo.UI.WPF.Controls.ExplorerTreeView.ExplorerTreeView.#cctor()")]
    public static readonly DependencyProperty PathProperty = DependencyProperty.Register("Path", typeof(string), typeof(ExplorerTreeView), new PropertyMetadata(string.Empty, PathChanged));

    /// <summary>
    /// Identifies the <see cref="HasFocus"/> dependency property.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
    public static readonly DependencyProperty HasFocusProperty = DependencyProperty.Register("HasFocus", typeof(bool), typeof(ExplorerTreeView));

    #endregion

    #region Properties

   #region InitialDirectory

    /// <summary>
    /// Gets or sets the initial directory. Its used on the first display of the ExplorerTreeView control.
    /// </summary>
    public string InitialDirectory
    {
      get { return this._initialDirectory; }
      set { this._initialDirectory = value; }
    }

    #endregion

    /// <summary>
    /// Gets or sets the path.
    /// </summary>
    public string Path
    {
      [DebuggerStepThrough]
      get { return (string)this.GetValue(ExplorerTreeView.PathProperty); }
      [DebuggerStepThrough]
      set { this.SetValue(ExplorerTreeView.PathProperty, value); }
    }


    /// <summary>
    /// True while the folder tree holds focus; set by the GotFocus and LostFocus handlers below.
    /// </summary>
    public bool HasFocus
    {
      [DebuggerStepThrough]
      get { return (bool)this.GetValue(ExplorerTreeView.HasFocusProperty); }
      [DebuggerStepThrough]
      set { this.SetValue(ExplorerTreeView.HasFocusProperty, value); }
    }


    /// <summary>
    /// Gets the folders browser.
    /// </summary>
    public TreeView FoldersTree
    {
      get
      {
        return this._FoldersTree;
      }
    }


    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ExplorerTreeView"/> class.
    /// </summary>
    public ExplorerTreeView()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ExplorerTreeView"/> class.
    /// </summary>
    /// <param name="initialDirectory">Initial directory.</param>
    public ExplorerTreeView(string initialDirectory)
      : this()
    {
      this.InitialDirectory = initialDirectory;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Navigates the tree to the specified path. Must be a valid directory.
    /// If Path is a relative directory path, the Path propert value is unchanged and Path is appended to the base directory Path property is anchored at.
    /// </summary>
    /// <param name="directoryPath">The directory path.</param>
    /// <exception cref="System.ArgumentException"><paramref name="directoryPath"/> is not a valid directory.</exception>
    public void NavigateTo(string directoryPath)
    {
      // A null argument falls back to InitialDirectory; surrounding spaces are trimmed, and an
      // empty or blank result is rejected before any file system call.
      var path = directoryPath == null ? this.InitialDirectory : directoryPath.Trim();
      if (string.IsNullOrWhiteSpace(path))
        throw new ArgumentException("directoryPath must be a valid directory path.", "directoryPath");

      //deal with abosolute paths
      var info = new DirectoryInfo(path);
      if (info.Exists)
      {
        this.Path = path;
        return;
      }

      // Second check against the path resolved through GetFullPath; on success Path still receives
      // the path as given, not the resolved one.
      var fullpath = System.IO.Path.GetFullPath(path);
      info = new DirectoryInfo(fullpath);
      if (info.Exists)
        this.Path = path;
      else
        throw new ArgumentException("directoryPath must be a valid directory path.", "directoryPath");
    }

    #endregion

    #region Non-Public Methods

    private void ExplorerTreeView_Loaded(object sender, RoutedEventArgs e)
    {
      // PathChanged skips tree work while the control is not loaded, so the initial directory is
      // applied here once loading completes.
      if (!string.IsNullOrWhiteSpace(this.InitialDirectory))
        this.NavigateTo(this.InitialDirectory);
    }

    private void FolderExpanded(object sender, RoutedEventArgs e)
    {
      TreeViewItem item = (TreeViewItem)e.OriginalSource;

      // A single string child is the placeholder added by CreateSubNodes or PathChanged; only then
      // are the real sub-folders read, so re-expanding an already filled node does no file system
      // work.
      if (item.Items.Count == 1 && item.Items[0] is string)
      {
        this.CreateSubNodes(item);
        return;
      }
    }

    private void CreateSubNodes(TreeViewItem item)
    {
      // Clearing first removes the placeholder; if reading the directory fails, the node stays
      // empty rather than keeping it.
      item.Items.Clear();

      string path = (string)item.Tag;

      try
      {
        string[] folderNames = Directory.GetDirectories(path);

        for (int i = 0; i < folderNames.Length; ++i)
        {
          string folderName = folderNames[i];

          // The header is the text after the last backslash, e.g. a tag of C:\Data\Logs gives
          // Logs; the full path stays in Tag for later lookups.
          TreeViewItem subItem = new TreeViewItem()
          {
            Header = folderName.Substring(folderName.LastIndexOf('\\') + 1),
            Tag = folderName
          };

          subItem.Expanded += this.FolderExpanded;

          item.Items.Add(subItem);

          subItem.Items.Add("Loading ...");
        }
      }
      catch (Exception ex)
      {
        // Errors such as denied access only go to debug output, leaving the node without children.
        Debug.WriteLine(string.Format("Error: {0}",
                                  ex.Message));
      }
    }

    #endregion

    #region Dependency Properties

    private static void PathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var explorerTreeView = d as ExplorerTreeView;

      //we hope we don't ever get null passed in for either
      if (explorerTreeView == null || e.NewValue == null)
        return;

      string path = e.NewValue.ToString();

      //validate directory - ensure trailing slash and if empty, abort
      var dir = PathHelper.ValidatePath(path);

      // When ValidatePath yields nothing the tree is emptied, so the next valid path rebuilds the
      // drive roots below.
      if (string.IsNullOrWhiteSpace(dir))
      {
        //show empty
        explorerTreeView.FoldersTree.Items.Clear();
        return;
      }

      //check is loaded - if not, just set path and exit
      if (!explorerTreeView.IsLoaded)
        return;

      #region root

      // Drive roots are built only when the tree is empty, i.e. on the first navigation after
      // loading or after an invalid path cleared it.
      if (explorerTreeView.FoldersTree.Items.Count == 0)
      {
        string[] drives = Environment.GetLogicalDrives();

        foreach (string drive in drives)
        {
          var driveInfo = new DriveInfo(drive);

          // Only fixed and network drives that report IsReady are listed; VolumeLabel and
          // DriveFormat are read only for listed drives.
          if ((driveInfo.DriveType == DriveType.Fixed || driveInfo.DriveType == DriveType.Network) && driveInfo.IsReady)
          {
            // ToolTip and Tag hold the drive name, and the ToolTip is what the path's first folder
            // name is matched against below. The header shows the volume label or, when that is
            // blank, the file system format.
            var driveItem = new TreeViewItem()
            {
              ToolTip = driveInfo.Name,
              Tag = driveInfo.Name,
              Header = string.IsNullOrWhiteSpace(driveInfo.VolumeLabel) ? driveInfo.DriveFormat : driveInfo.VolumeLabel,
              Width = double.NaN,
              Height = double.NaN
            };

            driveItem.SetValue(TreeViewItemProperties.IsRootLevelProperty, true);

            driveItem.Expanded += explorerTreeView.FolderExpanded;

            driveItem.Items.Add("Loading ...");

            explorerTreeView.FoldersTree.Items.Add(driveItem);
          }
        }
      }

      #endregion

      string[] folderNames = PathHelper.FolderNamesInPath(dir);

      #region folderItem

      // folderNames[0] must exist and is compared case-insensitively with each drive's ToolTip;
      // SingleOrDefault throws if two drives match, and a path on an unlisted drive leaves the
      // tree unchanged.
      TreeViewItem folderItem = explorerTreeView.FoldersTree.Items.Cast<TreeViewItem>().SingleOrDefault(subitem => string.Compare(subitem.ToolTip.ToString(), folderNames[0], true) == 0);

      if (folderItem == null)
        return;
      else
      {
        if (folderNames.Length == 1)
        {
          folderItem.IsSelected = true;
          folderItem.BringIntoView();

          return;
        }
      }

      // Setting IsExpanded raises Expanded synchronously when the value changes, so FolderExpanded
      // replaces the placeholder before the Cast below; casting the placeholder string would
      // throw.
      folderItem.IsExpanded = true;

      #endregion

      #region subItem

      // i indexes folderNames; index 0 was the drive, so matching continues with the first folder
      // under it, compared case-insensitively with node headers.
      int i = 1;//move next to root folder

      TreeViewItem subItem = folderItem.Items.Cast<TreeViewItem>().SingleOrDefault(subitem =>
        {
          var res = string.Compare(subitem.Header.ToString(), folderNames[i], true) == 0;

          if (res)
            return true;

          return false;
        });

      #endregion

      // Walks down one level per pass, expanding each matched node so its children load. For a
      // drive plus two folder names, matches are found at i = 1 and i = 2; i then reaches 3, which
      // equals the length, so that last node is selected and scrolled into view. If a name has no
      // matching child, the walk stops at the deepest match without selecting it.
      while (subItem != null)
      {
        subItem.IsExpanded = true;

        ++i;//move to child folder

        if (i == folderNames.Length)
        {
          subItem.IsExpanded = true;
          subItem.IsSelected = true;
          subItem.BringIntoView();

          break;
        }

        TreeViewItem subItem2 = subItem.Items.Cast<TreeViewItem>().SingleOrDefault(subitem => string.Compare(subitem.Header.ToString(), folderNames[i], true) == 0);

        if (subItem2 == null)
          break;

        subItem = subItem2;
      }
    }

    #endregion

    #region Event Handlers

    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0")]
    [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "info")]
    private void _FoldersTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
      // The previously selected node is filled with its sub-folders if it still holds only the
      // placeholder.
      TreeViewItem item = e.OldValue as TreeViewItem;

      if ((item != null) && (item.Items.Count > 0) && (item.Items[0] is string))
        this.CreateSubNodes(item);

      TreeViewItem selectedItem = this.FoldersTree.SelectedItem as TreeViewItem;

      if (selectedItem == null)
        return;

      string selectedFolder = selectedItem.Tag as string;

      if (string.IsNullOrWhiteSpace(selectedFolder))
        return;

      DirectoryInfo info = new DirectoryInfo(selectedFolder);

      // Path receives the resolved full name, which reruns PathChanged when it differs from the
      // current value.
      if (info.Exists)
        this.Path = info.FullName;
    }

    #endregion

    #region Event Handlers

    private void _FoldersTree_GotFocus(object sender, RoutedEventArgs e)
    {
      this.HasFocus = true;
    }

    private void _FoldersTree_LostFocus(object sender, RoutedEventArgs e)
    {
      this.HasFocus = false;
    }

    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0")]
    private void _FoldersTree_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key != Key.Delete)
        return;

      TreeViewItem item = (TreeViewItem)this.FoldersTree.SelectedItem;

      string path = null;

      if (item != null)
        path = item.Tag as string;

      // With no selection or no folder tag, the confirmation text names a fixed label instead of a
      // path.
      if (string.IsNullOrWhiteSpace(path))
        path = "Removable Drive";

      string message = string.Format(System.Globalization.CultureInfo.CurrentCulture, "Are you sure you want to permanently delete '{0}'?", new[] { path });

      System.Windows.Forms.MessageBox.Show(message, "Deleting folder", System.Windows.Forms.MessageBoxButtons.YesNo);
    }

    #endregion
  }
}
