using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using ZalroZo.Engine.Services.Configuration;
using ZalroZo.UI.WPF.Dialogs;
using ZalroZo.UI.WPF.Icons;

namespace ZalroZo.UI.WPF.Configuration
{
  /// <summary>
  /// Interaction logic for ConfigurationSectionEditor.xaml
  /// </summary>
  internal partial class ConfigurationSectionEditor
  {
    /// <summary>
    /// Private; instances come only from EditConfigurationSection below.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    private ConfigurationSectionEditor()
    {
      InitializeComponent();
    }

    #region Public Methods

    /// <summary>
    /// Displays the configuration section.
    /// </summary>
    /// <param name="owner">The owner window.</param>
    /// <param name="section">The section to show.</param>
    /// <param name="title">The section to display in the title bar.</param>
    /// <param name="description">The description to show on the dialog.</param>
    /// <param name="image">The icon of the dialog.</param>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0")]
    [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "pgDialog")]
    public static void EditConfigurationSection(System.Windows.Window owner, StudioConfigurationSection section, string title, string description, System.Windows.Media.ImageSource image)
    {
      // Edit the group
      ConfigurationSectionEditor pgDialog = new ConfigurationSectionEditor();
      if (owner != null)
        pgDialog.Owner = owner;//allows first display of editor in center of owner
      PropertyGrid pg = new PropertyGrid();

      // Sets the icon
      pgDialog.Icon = image == null ? new System.Windows.Media.Imaging.BitmapImage(StudioIconsProvider.ConfigurationIconUri) : image;

      // Sets the dialog title
      pgDialog.Title = string.IsNullOrEmpty(title) ? "Edit Configuration Section" : title;

      // Set up the property grid
      pg.PropertySort = PropertySort.Alphabetical;
      pg.SelectedObject = section;

      WindowsFormsHost propertyGridHost = new WindowsFormsHost();

      // BeginInit and EndInit batch the host's initialization around setting the grid as its
      // child.
      propertyGridHost.BeginInit();

      propertyGridHost.Child = pg;

      propertyGridHost.EndInit();

      // Set the description
      var descriptionLabel = new System.Windows.Controls.Label() { Content = description };

      // The description docks at the top. The grid host, added last, fills the rest of the panel.
      DockPanel.SetDock(descriptionLabel, Dock.Top);

      var editorPanel = new DockPanel();

      editorPanel.Children.Add(descriptionLabel);
      editorPanel.Children.Add(propertyGridHost);

      // The grid edits the section object directly. A true dialog result only adds ForceSave, so a
      // later save writes the section.
      pgDialog.Content = editorPanel;

      // Show the dialog
      if (pgDialog.ShowDialog() == true)
      {
        // Save it
        section.SectionInformation.ForceSave = true;
      }

      // Cleanup
      pg.Dispose();
      pgDialog.Close();
    }

    #endregion

    #region Non-Public Methods

    protected override void OKButtonClick()
    {
      base.OKButtonClick();
    }

    protected override void CancelButtonClick()
    {
      base.CancelButtonClick();
    }

    protected override void OnClosed(EventArgs e)
    {
      base.OnClosed(e);
    }

    #endregion
  }
}
