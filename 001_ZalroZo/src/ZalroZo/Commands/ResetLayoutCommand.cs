using System.Windows;
using ZalroZo.Engine.CommandModel;
using ZalroZo.UI.WPF.Services.Docking;

namespace ZalroZo.UI.WPF.Commands
{
  /// <summary>
  /// The command for the reset layout.
  /// </summary>
  [CommandRegistration("ResetLayout")]
    internal class ResetLayoutCommand : StudioCommand
  {
    #region Private Fields

    private readonly IDockingManager _DockingManager;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ResetLayoutCommand" /> class.
    /// </summary>
    /// <param name="dockingManager">The docking manager.</param>
    public ResetLayoutCommand(IDockingManager dockingManager)
    {
      this._DockingManager = dockingManager;
    }

    #endregion

    #region Methods

    #region Public Methods

    /// <summary>
    /// Reset layout.
    /// </summary>
    public override void ExecuteNonInteractive()
    {
      this._DockingManager.ResetLayout();
    }

    #endregion


    /// <summary>
    /// Asks the user to confirm the reset of the layout.
    /// </summary>
    /// <param name="cancel">if set to <c>true</c> the command is cancelled.</param>
    public override void GetUserInput(ref bool cancel)
    {
      // No is the default button, so pressing Enter keeps the current layout.
      var result = MessageBox.Show("Reset to initial layout?", "Reset layout", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);

      // Any answer other than Yes cancels, including closing the box.
      cancel = result != MessageBoxResult.Yes;
    }

    #endregion
  }
}
