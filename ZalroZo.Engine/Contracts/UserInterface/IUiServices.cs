/*
 * Gathers the user-interface services behind one contract, so engine code can log messages, update
 * the status bar, sound alerts and show dialogs without a concrete UI.
 */
using System;
using Talrovel.Services.UserInterface;
using ZalroZo.Engine.Services.MessageLogger;
using ZalroZo.Engine.ViewModels;

namespace ZalroZo.Engine.Contracts.UserInterface
{
    /// <summary>
    /// Die Dienste der Oberfläche: Meldungsprotokoll, Statusleiste, Signaltöne, Wartecursor, Dialoge.
    /// </summary>
    public interface IUiServices
    {
        IMessageLoggerService MessageLog { get; }

        IStatusBar Statusbar { get; }

        void PlayWarningSound();

        void PlayErrorSound();

        /// <summary>
        /// The result is an IDisposable, so callers can hold it in a using block.
        /// </summary>
        IDisposable CreateWaitCursor();

        bool? ShowDialog(DialogViewModel viewModel);
    }
}
