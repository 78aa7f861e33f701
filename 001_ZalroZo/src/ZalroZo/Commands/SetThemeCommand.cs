using System;
using System.Diagnostics.CodeAnalysis;
using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.Engine.CommandModel;
using ZalroZo.UI.WPF.Services.Styling;

namespace ZalroZo.UI.WPF.Commands
{
  /// <summary>
  /// A command that sets the application theme for the studio application.
  /// </summary>
  [CommandRegistration("SetTheme", Hidden = true)]
    public class SetThemeCommand : StudioCommand
  {
    #region Private Fields

    private readonly ThemeManager _ThemeManager;

    private readonly IComboBoxSelection _ComboBoxSelection;

    private ThemeManager.Theme theme;

    #endregion

    #region Public Properties

    #region Theme

    /// <summary>
    /// Gets or sets the theme.
    /// </summary>
    /// <value>The theme.</value>
    public ThemeManager.Theme Theme
    {
      get { return this.theme; }
      set { this.theme = value; }
    }

    #endregion

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="SetThemeCommand" /> class.
    /// </summary>
    /// <param name="themeManager">The theme manager.</param>
    /// <param name="comboBoxSelection">The combo box selection.</param>
    public SetThemeCommand(ThemeManager themeManager, IComboBoxSelection comboBoxSelection)
    {
      this._ThemeManager = themeManager;
      this._ComboBoxSelection = comboBoxSelection;
    }

    #endregion

    #region Methods

    #region Public Methods

    /// <summary>
    /// Sets up a new application Theme.
    /// </summary>
    public override void ExecuteNonInteractive()
    {
      // Theme must be set, either by GetUserInput or by the caller before a non-interactive run.
      // Otherwise this throws InvalidOperationException.
      if (this.Theme == null)
        throw new InvalidOperationException();

      // After the theme is applied, the dialog's list is narrowed to that theme's name. The casts
      // require the injected selection to be a StudioShellDialog.
      this._ThemeManager.SetTheme(this.Theme);

      ((StudioShellDialog)this._ComboBoxSelection).BindableItemSource = new[] { this.Theme.Name };
    }

    /// <summary>
    /// Asks the user to choose from the list of registered themes.
    /// </summary>
    /// <param name="cancel">if set to <c>true</c> [cancel].</param>
    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0")]
    public override void GetUserInput(ref bool cancel)
    {
      // Find all the registered themes
      var themes = this._ThemeManager.ThemeTempates.Keys;

      // Set the list
      ((StudioShellDialog)this._ComboBoxSelection).BindableItemSource = themes;

      // Pop the selection box
      cancel = !this._ComboBoxSelection.PopSelection();

      // The chosen entry is a theme name and is used as the key into ThemeTempates.
      if (!cancel)
        this.Theme = this._ThemeManager.ThemeTempates[(string)this._ComboBoxSelection.Selection];
    }
    #endregion

    #endregion
  }
}
