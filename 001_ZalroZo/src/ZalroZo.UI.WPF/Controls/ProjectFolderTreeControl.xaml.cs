/*
 * Shows a project's folder hierarchy in a tree bound to a single root folder and lets callers
 * select a folder from code. SelectedProject replaces the tree's items, and a change of selection
 * raises SelectedFolderChanged. Selecting from code walks item containers depth-first, expanding
 * nodes along the way. Where a node's child containers are not generated yet, the search of that
 * subtree resumes from the generator's StatusChanged event, after the call has already returned.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using ZalroZo.Engine.DocumentModel;

namespace ZalroZo.UI.WPF.Controls
{
  [SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "foldersItem")]
  public partial class ProjectFolderTreeControl
  {
    #region Private Fields

    /// <summary>
    /// Backing delegate for the SelectedFolderChanged accessors; null until a handler is added.
    /// </summary>
    private EventHandler _selectedFolderChanged;
    private StudioProject _selectedProject;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ProjectFolderTreeControl" /> class.
    /// </summary>
    public ProjectFolderTreeControl()
    {
      InitializeComponent();
    }

    #endregion

    #region Events

    /// <summary>
    /// Occurs when the selected folder changed.
    /// </summary>
    public event EventHandler SelectedFolderChanged
    {
      add { _selectedFolderChanged += value; }
      remove { _selectedFolderChanged -= value; }
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets the selected folder.
    /// </summary>
    /// <value>The selected folder.</value>
    public DocumentFolder SelectedFolder
    {
      // The cast assumes every bound item is a DocumentFolder; with nothing selected it returns
      // null.
      get { return (DocumentFolder)this._ProjectFolderTree.SelectedItem; }
      set { this.SelectFolderItem(value); }
    }

    /// <summary>
    /// Gets or sets the project whose folders are shown.
    /// </summary>
    public StudioProject SelectedProject
    {
      get { return this._selectedProject; }
      set
      {
        this._selectedProject = value;
        // The tree's source is a one-element array holding the folder for the project's container,
        // so the tree has one root; a null project clears it.
        this._ProjectFolderTree.ItemsSource = value == null ? null : new[] { value.GetFolder(value.ProjectDocument.ProjectContainer) };
      }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Selects the specified <see cref="DocumentFolder"/>, if it is found.
    /// </summary>
    /// <param name="documentFolder">The document folder.</param>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0")]
    public void SelectFolderItem(DocumentFolder documentFolder)
    {
      if (documentFolder == null)
        return;

      this.SelectFolderItem(this._ProjectFolderTree, documentFolder);
    }

    #endregion

    #region Non-Public Methods

    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0")]
    private void _ProjectFolderTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
      // If the folder previously selected is the same one, we
      // return.
      if (object.ReferenceEquals(e.OldValue, e.NewValue))
        return;

      // Raises the SelectedFolderChanged event.
      if (this._selectedFolderChanged != null)
        this._selectedFolderChanged(this, EventArgs.Empty);
    }

    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity"), SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0")]
    private bool SelectFolderItem(ItemsControl parentContainer, DocumentFolder folderToSelect)
    {
      if (parentContainer == null)
        throw new ArgumentNullException("parentContainer");
      if (folderToSelect == null)
        throw new ArgumentNullException("folderToSelect");

      foreach (object item in parentContainer.Items)
      {
        // ContainerFromItem gives null for items whose container is not generated; such items are
        // skipped, not searched.
        TreeViewItem currentContainer = parentContainer.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;

        if (currentContainer == null)
          continue;

        #region Is the item itself?

        // object.Equals uses the item's own Equals, so an equal but distinct folder instance also
        // matches.
        if (object.Equals(item, folderToSelect))
        {
          currentContainer.IsSelected = true;

          currentContainer.BringIntoView();

          return true;
        }

        #endregion

        #region Is a sub-item?

        if (currentContainer.Items.Count == 0)
          continue;

        // Expanding is what makes the generator create the children's containers, so it must
        // precede the status check below.
        currentContainer.IsExpanded = true;

        if (currentContainer.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
        {
          // The containers of the sub-items are not generated yet,
          // so the search goes on as soon as they are.
          EventHandler eventHandler = null;

          // The handler is declared before it is assigned so it can remove itself. It ignores
          // intermediate statuses and searches this subtree once, when generation completes. Its
          // result is discarded, so the outer call can still return false.
          eventHandler = delegate(object d, EventArgs e)
          {
            if (currentContainer.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
              return;

            currentContainer.ItemContainerGenerator.StatusChanged -= eventHandler;

            this.SelectFolderItem(currentContainer, folderToSelect);
          };

          currentContainer.ItemContainerGenerator.StatusChanged += eventHandler;

          // Siblings are searched meanwhile, so a later sibling may be selected before the
          // deferred search runs.
          continue;
        }

        // Depth-first recursion stops at the first match found in a generated subtree.
        if (this.SelectFolderItem(currentContainer, folderToSelect))
          return true;

        #endregion
      }

      // false means no match among generated containers; a deferred search may still select the
      // folder later.
      return false;
    }

    #endregion
  }
}
