using System;
using System.Configuration;
using ZalroZo.Engine.Services.Configuration;
using Unity;

namespace ZalroZo.UI.WPF.Configuration
{
  /// <summary>
  /// Launches the Configuration Editor or specifies custom panels for
  /// configuration sections that do not use the default PropertyGrid.
  /// </summary>
  public class ConfigurationEditor
  {
    #region Private Properties

    /// <summary>
    /// One static container for the whole process, keyed by section type name and shared by all
    /// callers.
    /// </summary>
    private static IUnityContainer _editorPanelRegistry = new UnityContainer();

    #endregion

    #region Public Methods

    /// <summary>
    /// Registers custom editor panels to be displayed for custom configuration
    /// panels.
    /// </summary>
    /// <param name="sectionType">The type of the configuration section.</param>
    /// <param name="editorType">The editor to use.</param>
    public static void RegisterEditorControl(Type sectionType, Type editorType)
    {
      // The registration name is the section type's FullName. Lookups therefore match only that
      // exact runtime type, not subclasses. Registering the same section type again replaces the
      // earlier editor, and a null sectionType throws NullReferenceException.
      _editorPanelRegistry.RegisterType(typeof(System.Windows.Controls.UserControl),
                                        editorType,
                                        sectionType.FullName);
    }

    /// <summary>
    /// Gets the editor control to use to edit the sections of the
    /// user's configuration.
    /// </summary>
    /// <param name="section">The section of configuration to get an editor for.</param>
    /// <returns>The registered editor control, or <c>null</c> if there is none.</returns>
    public static System.Windows.Controls.UserControl GetEditorControl(StudioConfigurationSection section)
    {
      if (section == null)
        throw new ArgumentNullException("section");

      //look for any specified config editors
      string typeName = section.GetType().FullName;

      // Checked first so that a section with no registered editor yields null. The dialog then
      // falls back to its PropertyGrid.
      if (_editorPanelRegistry.IsRegistered(typeof(System.Windows.Controls.UserControl), typeName))
      {
        // RegisterType uses Unity's default transient lifetime, so every call builds a new editor
        // instance.
        return _editorPanelRegistry.Resolve<System.Windows.Controls.UserControl>(typeName);
      }

      return null;
    }

    /// <summary>
    /// Shows the Studio's configuration editor, which allows you to edit the
    /// application's configuration information. See
    /// <see cref="ConfigurationEditor.RegisterEditorControl"/>.
    /// </summary>
    public static void EditConfiguration(System.Windows.Window owner)
    {
      // Modal; the call blocks until the dialog closes. A null owner leaves it unowned.
      ConfigurationEditorDialog editor = new ConfigurationEditorDialog();

      editor.Owner = owner;

      editor.ShowDialog();
    }

    #region EditConfigurationSection

    /// <summary>
    /// Shows a configuration section with the specified title and
    /// description.
    /// </summary>
    /// <param name="owner">The owner window.</param>
    /// <param name="section">The section to edit.</param>
    /// <param name="title">The title of the dialog.</param>
    /// <param name="description">The section-specific description.</param>
    /// <param name="image">The image to display for this configuration.</param>
    public static void EditConfigurationSection(System.Windows.Window owner,
                                                StudioConfigurationSection section,
                                                string title,
                                                string description,
                                                System.Windows.Media.ImageSource image)
    {
      // Every overload below ends here. A null image gets the default configuration icon, and a
      // null or empty title gets "Edit Configuration Section".
      ConfigurationSectionEditor.EditConfigurationSection(owner, section, title, description, image);
    }

    /// <summary>
    /// Shows a configuration section with the specified title and
    /// description.
    /// </summary>
    /// <param name="owner">The owner window.</param>
    /// <param name="section">The section to edit.</param>
    /// <param name="title">The title of the dialog.</param>
    /// <param name="description">The section-specific description.</param>
    public static void EditConfigurationSection(System.Windows.Window owner,
                                                StudioConfigurationSection section,
                                                string title,
                                                string description)
    {
      // No image, so the default icon is used.
      ConfigurationEditor.EditConfigurationSection(owner,
                                                   section,
                                                   title,
                                                   description,
                                                   null);
    }

    /// <summary>
    /// Shows a configuration section with the specified title.
    /// </summary>
    /// <param name="owner">The owner window.</param>
    /// <param name="section">The section to edit.</param>
    /// <param name="title">The title of the dialog.</param>
    public static void EditConfigurationSection(System.Windows.Window owner,
                                                StudioConfigurationSection section,
                                                string title)
    {
      // An empty description leaves the label above the grid blank.
      ConfigurationEditor.EditConfigurationSection(owner, section, title, string.Empty);
    }

    /// <summary>
    /// Shows a configuration section with the section's name as its
    /// title.
    /// </summary>
    /// <param name="owner">The owner window.</param>
    /// <param name="section">The section to edit.</param>
    public static void EditConfigurationSection(System.Windows.Window owner,
                                                StudioConfigurationSection section)
    {
      // The title comes from SectionInformation.SectionName. A null section throws here, before
      // any dialog opens.
      ConfigurationEditor.EditConfigurationSection(owner,
                                                   section,
                                                   section.SectionInformation.SectionName);
    }

    #endregion

    #region EditConfigurationSection (without owner)

    /// <summary>
    /// Shows a configuration section with the specified title and
    /// description.
    /// </summary>
    /// <param name="section">The section to edit.</param>
    /// <param name="title">The title of the dialog.</param>
    /// <param name="description">The section-specific description.</param>
    /// <param name="image">The image to display for this configuration.</param>
    public static void EditConfigurationSection(StudioConfigurationSection section,
                                                string title,
                                                string description,
                                                System.Windows.Media.ImageSource image)
    {
      // Same as the owner overload, with no owner window.
      ConfigurationEditor.EditConfigurationSection(null, section, title, description, image);
    }

    /// <summary>
    /// Shows a configuration section with the specified title and
    /// description.
    /// </summary>
    /// <param name="section">The section to edit.</param>
    /// <param name="title">The title of the dialog.</param>
    /// <param name="description">The section-specific description.</param>
    public static void EditConfigurationSection(StudioConfigurationSection section,
                                                string title,
                                                string description)
    {
      // No owner and no image.
      ConfigurationEditor.EditConfigurationSection(null,
                                                   section,
                                                   title,
                                                   description,
                                                   null);
    }

    /// <summary>
    /// Shows a configuration section with the specified title.
    /// </summary>
    /// <param name="section">The section to edit.</param>
    /// <param name="title">The title of the dialog.</param>
    public static void EditConfigurationSection(StudioConfigurationSection section,
                                                string title)
    {
      // No owner, and the description is empty.
      ConfigurationEditor.EditConfigurationSection(null, section, title, string.Empty);
    }

    /// <summary>
    /// Shows a configuration section with the section's name as its
    /// title.
    /// </summary>
    /// <param name="section">The section to edit.</param>
    public static void EditConfigurationSection(StudioConfigurationSection section)
    {
      // No owner; the section name is the title. A null section throws before any dialog opens.
      ConfigurationEditor.EditConfigurationSection(null,
                                                   section,
                                                  section.SectionInformation.SectionName);
    }

    #endregion

    #endregion
  }
}
