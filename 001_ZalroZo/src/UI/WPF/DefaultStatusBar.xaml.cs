/*
 * Status bar control whose text can be set from any thread and, if wanted, cleared again by a
 * one-shot timer after a given number of milliseconds.
 */
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MethodInvoker = System.Windows.Forms.MethodInvoker;
using Timer = System.Timers.Timer;

namespace ZalroZo.UI.WPF
{
    public partial class DefaultStatusBar : StatusBar
    {
        #region Fields (1)

        private Timer _timer;

        #endregion Fields

        #region Properties (1)

        public string Text
        {
            get { return _textBlock.Text; }
            set
            {
                // Invoke marshals the write to the UI thread and waits for it to finish; the
                // getter reads directly and so needs the UI thread.
                Dispatcher.Invoke(
                    new MethodInvoker(
                        () =>
                        {
                            _textBlock.Text = value;
                        }));
            }
        }

        #endregion Properties

        #region Constructors (1)

        public DefaultStatusBar()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Methods (4)

        // Public Methods (2)

        public void ClearText()
        {
            // Writes without the dispatcher, so it must run on the UI thread.
            _textBlock.Text = "";
        }

        public void SetTextWithTimeout(string text, int timeout)
        {
            Text = text;
            // A pending timer is detached first so it cannot clear the newer text. For example,
            // two calls 1 s apart with timeout 3000 clear the text 3 s after the second call.
            if (_timer != null)
            {
                _timer.Elapsed -= _timer_Elapsed;
                _timer.Stop();
                _timer.Dispose();
            }
            _timer = new Timer(timeout);
            _timer.Elapsed += _timer_Elapsed;
            _timer.AutoReset = false;
            _timer.Enabled = true;
        }

        // Private Methods (2)

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed is raised on a thread-pool thread, hence the marshalling to the UI thread.
            Dispatcher.Invoke(
                new MethodInvoker(
                    () =>
                    {
                        _timer.Stop();
                        _timer.Dispose();
                        _textBlock.Text = "";
                    }));
        }

        #endregion Methods

    }
}
