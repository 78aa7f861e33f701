using System;
using System.Windows;
using System.Windows.Interop;

namespace ZalroZo.UI.WPF.Dialogs
{
    /// <summary>
    /// Represents the base dialog.
    /// </summary>
    public class TalrovelDialog : StudioBaseWindow
    {
        /// <summary>
        /// Points the default style key at this type, so the theme style for TalrovelDialog
        /// applies.
        /// </summary>
        static TalrovelDialog()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TalrovelDialog), new FrameworkPropertyMetadata(typeof(TalrovelDialog)));
        }

        #region Public Properties
        /// <summary>
        /// Defaults to true, so the minimize and maximize buttons are hidden unless this is set to
        /// false.
        /// </summary>
        public static readonly DependencyProperty HideMinimizeAndMaximizeButtonsProperty =
                    DependencyProperty.Register("HideMinimizeAndMaximizeButtons",
                                                typeof(bool),
                                                typeof(TalrovelDialog),
                                                new UIPropertyMetadata(true));

        public bool HideMinimizeAndMaximizeButtons
        {
            get { return (bool)GetValue(HideMinimizeAndMaximizeButtonsProperty); }
            set
            {
                SetValue(HideMinimizeAndMaximizeButtonsProperty, value);
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="TalrovelDialog" /> class.
        /// </summary>
        public TalrovelDialog()
        {
        }

        /// <summary>
        /// Called when the dialog is closing.
        /// </summary>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs" /> instance containing the event data.</param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
        }

        /// <summary>
        /// Called when [source initialized].
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // The native handle exists only from here on. The property is read once, so changing
            // it later does not affect the shown window.
            if (HideMinimizeAndMaximizeButtons)
                WindowExtensions.HideMinimizeAndMaximizeButtons(this);
        }

        private void Window_PropertyChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
        }
    }

    static class WindowExtensions
    {
        #region Private Properties

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern int GetWindowLong(IntPtr hwnd, int index);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern int SetWindowLong(IntPtr hwnd, int index, int value);
        #endregion

        /// <summary>
        /// Hides the minimize and maximize buttons.
        /// </summary>
        /// <param name="window">The window.</param>
        internal static void HideMinimizeAndMaximizeButtons(this Window window)
        {
            // GWL_STYLE selects the window style. Clearing WS_MAXIMIZEBOX and WS_MINIMIZEBOX keeps
            // every other bit; for example, 0x16CF0000 becomes 0x16CC0000.
            const int GWL_STYLE = -16, WS_MAXIMIZEBOX = 0x10000, WS_MINIMIZEBOX = 0x20000;
            // The handle is non-zero only after source initialization, hence the call from
            // OnSourceInitialized.
            IntPtr hwnd = new WindowInteropHelper(window).Handle;
            SetWindowLong(hwnd, GWL_STYLE, GetWindowLong(hwnd, GWL_STYLE) & ~(WS_MAXIMIZEBOX | WS_MINIMIZEBOX));
        }
    }
}
