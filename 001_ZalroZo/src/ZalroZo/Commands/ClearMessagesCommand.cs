using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine.Services.MessageLogger;

namespace ZalroZo.UI.WPF.Commands
{
  /// <summary>
  /// The command for the clear message.
  /// </summary>
  [CommandRegistration("ClearMessages", Hidden = true)]
    internal class ClearMessagesCommand : StudioCommand
  {
    #region Private Fields

    /// <summary>
    /// Supplied through the constructor. A null logger fails only when the command runs.
    /// </summary>
    private readonly IMessageLoggerService _MessageLogger;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ClearMessagesCommand" /> class.
    /// </summary>
    /// <param name="messageLogger">The message logger.</param>
    public ClearMessagesCommand(IMessageLoggerService messageLogger)
    {
      this._MessageLogger = messageLogger;
    }

    #endregion

    #region Methods

    #region Public Methods

    /// <summary>
    /// Clears all messages.
    /// </summary>
    public override void ExecuteNonInteractive()
    {
      // Hidden, non-interactive command that clears every logged message.
      this._MessageLogger.ClearMessages();
    }

    #endregion

    #endregion
  }
}
