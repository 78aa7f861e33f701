/*
 * Bundles the status bar and message logger supplied by the container with system sounds, a
 * status-bar wait cursor and dialog display, for UI code that resolves IUiServices.
 */
using System;
using System.Media;
using Talrovel.Services.UserInterface;
using ZalroZo.Engine.Contracts.UserInterface;
using ZalroZo.Engine.Services.MessageLogger;
using ZalroZo.Engine.ViewModels;

namespace ZalroZo.UI.WPF
{
    internal class UiServices : IUiServices
    {
        #region Fields (2)

        private readonly IMessageLoggerService _MessageLog;
        private readonly IStatusBar _Statusbar;

        #endregion Fields

        #region Properties (2)

        public IMessageLoggerService MessageLog
        {
            get { return _MessageLog; }
        }

        public IStatusBar Statusbar
        {
            get { return _Statusbar; }
        }

        #endregion Properties

        #region Constructors (1)

        public UiServices(IStatusBar statusBar, IMessageLoggerService messageLog)
        {
            _Statusbar = statusBar;
            _MessageLog = messageLog;
        }

        #endregion Constructors

        #region Methods (4)

        public void PlayWarningSound()
        {
            // Exclamation and Hand are the Windows warning and error sounds.
            SystemSounds.Exclamation.Play();
        }

        public void PlayErrorSound()
        {
            SystemSounds.Hand.Play();
        }

        public IDisposable CreateWaitCursor()
        {
            // the wait cursor of the status bar, its text unchanged
            return _Statusbar.CreateMessage(_Statusbar.StatusText);
        }

        /// <summary>
        /// Passes straight through to the view model's own ShowDialog and returns its nullable
        /// result unchanged.
        /// </summary>
        public bool? ShowDialog(DialogViewModel viewModel)
        {
            return viewModel.ShowDialog();
        }

        #endregion Methods
    }
}
