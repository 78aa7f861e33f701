using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using ZalroZo.Engine.Services.Configuration;
using ZalroZo.UI.WPF.Dialogs;
using ZalroZo.UI.WPF.Icons;

namespace ZalroZo.UI.WPF.Configuration
{
  /// <summary>
  /// Interaction logic for ConfigurationEditorDialog.xaml
  /// </summary>
  internal partial class ConfigurationEditorDialog
  {
    #region Private Fields

    private readonly WindowsFormsHost _propertyGridHost;
    private readonly PropertyGrid _propertyGrid;

    #endregion

    #region Constructors

    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public ConfigurationEditorDialog()
    {
      // The grid and its host exist before InitializeComponent and the initial selection, because
      // the selection handler uses both.
      this._propertyGrid = new PropertyGrid();
      this._propertyGridHost = new WindowsFormsHost() { Child = this._propertyGrid };

      InitializeComponent();

      // The tree is filled before the root is selected, so selecting the root loads the editor
      // panel against the finished tree.
      this.AddUserEditableSections();

      // Expand the configuration items
      this.ExpandAllItems();

      // This will select the root node, as well as do a load of
      // the appropriate gui
      this._userConfigurationItem.IsSelected = true;

      var image = new System.Windows.Media.Imaging.BitmapImage(StudioIconsProvider.ConfigurationWindowIconUri);

      base.Icon = image;
    }

    #endregion

    #region Non-Public Methods

    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    protected override void OKButtonClick()
    {
      // Saves the configuration before the base class closes the dialog.
      StudioConfigurationManager.Save();
      base.OKButtonClick();
    }

    /// <summary>
    /// Puts the sections the user may edit into the tree, each under its path (e.g. "Berechnungen/Logos"),
    /// the section in the item's tag.
    /// </summary>
    private void AddUserEditableSections()
    {
      // Only application-level sections whose type carries
      // UserEditableConfigurationSectionAttribute are shown.
      foreach (StudioConfigurationSection section in StudioConfigurationManager.GetSections(StudioConfigurationLevel.Application))
      {
        var attribute = (UserEditableConfigurationSectionAttribute)Attribute.GetCustomAttribute(section.GetType(), typeof(UserEditableConfigurationSectionAttribute));
        if (attribute == null)
          continue;

        ItemsControl parent = this._userConfigurationItem;
        // Each '/' segment reuses an existing child with the same header, matched
        // case-sensitively. For example "A/B" and "A/C" share one "A" node. If two sections map to
        // the same path, the later one replaces the Tag.
        foreach (string name in attribute.DisplayName.Split('/'))
        {
          TreeViewItem item = parent.Items.OfType<TreeViewItem>().FirstOrDefault(child => (string)child.Header == name);
          if (item == null)
            parent.Items.Add(item = new TreeViewItem { Header = name, IsExpanded = true });
          parent = item;
        }
        parent.Tag = section;
      }
    }

    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    private void ExpandAllItems()
    {
      if (this._userConfigurationItem != null)
        this._userConfigurationItem.IsExpanded = true;
    }

    #endregion

    #region Event Handlers

    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0")]
    private void StudioBaseDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (!this.IsInitialized)
        return;

      if (base.DialogResult == true)
      {
        this._propertyGrid.Dispose();
      }
    }

    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0")]
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    private void _configurationTree_SelectedItemChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
    {
      // If this is the old value, we don't change anything
      if (e.NewValue == e.OldValue)
        return;

      // Save the old data (if a section)
      if (e.OldValue is TreeViewItem)
      {
        // Leaving a section makes the grid commit its pending edit. ForceSave then has the section
        // written on the next save even when nothing was modified.
        if (((TreeViewItem)e.OldValue).Tag is StudioConfigurationSection)
        {
          // Save the data
          StudioConfigurationSection oldSection = (StudioConfigurationSection)((TreeViewItem)e.OldValue).Tag;

          if (this._propertyGrid.SelectedObject != null)
            this._propertyGrid.Update();

          oldSection.SectionInformation.ForceSave = true;
        }
      }

      // Is the editor being shown for a section?
      if (e.NewValue is TreeViewItem && ( (TreeViewItem)e.NewValue ).Tag is StudioConfigurationSection )
      {
        // Fill in the configuration section
        this._propertyGrid.PropertySort = ((TreeViewItem)e.NewValue).Tag is SettingsBaseSection ? PropertySort.NoSort : PropertySort.Alphabetical;

        // The grid receives the section even when a custom editor is shown instead.
        this._propertyGrid.SelectedObject = ((TreeViewItem)e.NewValue).Tag;

        // First see if this configuration section has a custom
        // editor specified.

        // Show the custom editor or show the default
        // PropertyGrid
        StudioConfigurationSection configSection = (StudioConfigurationSection)((TreeViewItem)e.NewValue).Tag;

        System.Windows.Controls.UserControl editControl = ConfigurationEditor.GetEditorControl(configSection);

        if (editControl != null)
          this._editorPanel.Content = editControl;
        else
          this._editorPanel.Content = this._propertyGridHost;

        // The panel Tag holds the section's type name, and it is null for nodes that hold no
        // section.
        this._editorPanel.Tag = configSection.GetType().Name;
      }
      else
      {
        this._propertyGrid.SelectedObject = null;

        this._editorPanel.Content = this._propertyGridHost;

        this._editorPanel.Tag = null;
      }
    }

    #endregion
  }
}
