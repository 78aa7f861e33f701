using System.Diagnostics.CodeAnalysis;
using System.Windows;
using ZalroZo.Engine.CommandModel;

namespace ZalroZo.UI.WPF.Commands
{
  /// <summary>
  /// The command for closing the application.
  /// </summary>
  [CommandRegistration("CloseApplication")]
  public class CloseApplicationCommand : StudioCommand
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CloseApplicationCommand" /> class.
    /// </summary>
    public CloseApplicationCommand()
    {
    }

    #endregion

    #region Methods

    #region Public Methods

    [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0")]
    public override bool CanExecute(object parameter)
    {
      // Always enabled, whatever the parameter.
      return true;
    }

    /// <summary>
    /// Closes the application.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    public override void ExecuteNonInteractive()
    {
      // Application.Current is null when no WPF Application exists, and then the command does
      // nothing. Whether closing the main window ends the process depends on the application's
      // ShutdownMode.
      Window mainWindow = Application.Current == null ? null : Application.Current.MainWindow;

      if (mainWindow != null)
        mainWindow.Close();
    }

    #endregion

    #endregion
  }
}
