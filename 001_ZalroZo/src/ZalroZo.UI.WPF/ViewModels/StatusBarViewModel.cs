/*
 * Holds the status text and progress values that the status bar binds to, and each setter raises
 * PropertyChanged. ShowInfo replaces the text and can use a one-shot DispatcherTimer to reset it
 * to "Fertig" later. Each call stops any pending timer first, so an older timeout never overwrites
 * newer text. CreateMessage returns a scope that sets a message and, optionally, the wait cursor,
 * then puts back the earlier text and cursor on Dispose. Nested scopes therefore restore correctly
 * only when they are disposed in reverse order.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Windows.Threading;
using Talrovel.Services.UserInterface;

namespace ZalroZo.UI.WPF.ViewModels
{
    /// <summary>
    /// Die Statusleiste des Studios: Text und Fortschritt, angezeigt vom <see cref="Controls.StatusBarControl"/>.
    /// </summary>
    public class StatusBarViewModel : IStatusBar
    {
        private const string ReadyText = "Fertig";

        private bool _isIndeterminate;
        private int _progressMax;
        private int _progressMin;
        private int _progressValue;
        private object _statusBarExtension;
        private string _statusText = ReadyText;
        private DispatcherTimer _infoTimer;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsIndeterminate
        {
            get { return _isIndeterminate; }
            set { _isIndeterminate = value; OnPropertyChanged(); }
        }

        public int ProgressMax
        {
            get { return _progressMax; }
            set { _progressMax = value; OnPropertyChanged(); }
        }

        public int ProgressMin
        {
            get { return _progressMin; }
            set { _progressMin = value; OnPropertyChanged(); }
        }

        public int ProgressValue
        {
            get { return _progressValue; }
            set { _progressValue = value; OnPropertyChanged(); }
        }

        public object StatusBarExtension
        {
            get { return _statusBarExtension; }
            set { _statusBarExtension = value; OnPropertyChanged(); }
        }

        public string StatusText
        {
            get { return _statusText; }
            set { _statusText = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Zeigt den Text für <paramref name="intervall"/> Sekunden (0: bis zum nächsten Text), danach "Fertig".
        /// </summary>
        public void ShowInfo(string text, int intervall = 0)
        {
            // For example, showing text A for 5 seconds and then text B with 0 keeps B: A's timer
            // is stopped here and never ticks.
            if (_infoTimer != null)
            {
                _infoTimer.Stop();
                _infoTimer = null;
            }
            StatusText = text;
            if (intervall > 0)
            {
                // With intervall 3 the reset comes 3 seconds later. DispatcherTimer ticks on the
                // dispatcher of the thread that creates it, so call ShowInfo from the UI thread.
                _infoTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(intervall) };
                _infoTimer.Tick += (sender, e) =>
                {
                    // Stopping inside the handler makes the timer fire once; a running
                    // DispatcherTimer would otherwise tick again at every interval.
                    _infoTimer.Stop();
                    _infoTimer = null;
                    StatusText = ReadyText;
                };
                _infoTimer.Start();
            }
        }

        /// <summary>
        /// Zeigt die Nachricht (und den Wartecursor), bis das zurückgegebene Objekt freigegeben wird.
        /// </summary>
        public IDisposable CreateMessage(string message, bool showWaitCursor = true)
        {
            return new MessageScope(this, message, showWaitCursor);
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private sealed class MessageScope : IDisposable
        {
            private readonly StatusBarViewModel _statusBar;
            private readonly string _previousText;
            private readonly Cursor _previousCursor;
            private readonly bool _showWaitCursor;

            public MessageScope(StatusBarViewModel statusBar, string message, bool showWaitCursor)
            {
                _statusBar = statusBar;
                // The text is captured now, so Dispose restores it even if ShowInfo changed the
                // text while the scope was open.
                _previousText = statusBar.StatusText;
                _showWaitCursor = showWaitCursor;
                statusBar.StatusText = message;
                if (showWaitCursor)
                {
                    // The previous override, null when there was none, is saved so that an inner
                    // scope hands back the outer scope's wait cursor instead of clearing it.
                    _previousCursor = Mouse.OverrideCursor;
                    Mouse.OverrideCursor = Cursors.Wait;
                }
            }

            public void Dispose()
            {
                _statusBar.StatusText = _previousText;
                if (_showWaitCursor)
                {
                    Mouse.OverrideCursor = _previousCursor;
                }
            }
        }
    }
}
