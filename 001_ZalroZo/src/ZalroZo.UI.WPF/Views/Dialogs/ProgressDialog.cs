#region
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using ZalroZo.Engine.ResolvedDialogs;
using ZalroZo.Engine.ViewModels.StandardDialogs;

#endregion

namespace ZalroZo.UI.WPF.Views.Dialogs
{
    /// <summary>
    ///     Zeigt eine Dialogbox an, die eine
    ///     Fortschrittsanzeige anzeigt, die nicht geschlossen werden
    ///     kann, bis Vorgaenge abgeschlossen sind.
    /// </summary>
    public partial class ProgressDialog : Window, IOwnerSetable
    {
        /// <summary>
        ///     Gibt das ViewModel zurueck / legt dieses fest.
        /// </summary>
        /// <value>
        ///     Das ViewModel zur Anzeige des Fortschritts.
        /// </value>
        public ProgressIndicatorViewModel ViewModel
        {
            get { return _viewModel; }
            set
            {
                _viewModel = value;
                // Each assigned view model gets the visibility handler. Window_Closed removes it
                // only from the view model set at that time.
                _viewModel.IsVisibleChanged += viewModel_IsVisibleChanged;
            }
        }
        private ProgressIndicatorViewModel _viewModel;
        /// <summary>
        ///     Bricht das Schliessen ab, wenn noch Vorgaenge laufen.
        /// </summary>
        /// <param name="e">
        ///     Ereignisinformationen
        /// </param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // While the view model reports IsVisible, closing is refused, including from the
            // cancel button. Without a view model the window closes normally.
            if (null != ViewModel && true == ViewModel.IsVisible)
                e.Cancel = true;
        }
        #region IOwnerSetable Member
        /// <summary>
        ///     Gibt das Hwnd des Eigentuerers zurueck.
        /// </summary>
        /// <returns>
        ///     Das Handle des Eigentuerers dieses Fensters - NULL.
        /// </returns>
        public IntPtr GetOwnerHandle()
        {
            // Always reports a zero handle, whatever SetOwner was given.
            return new IntPtr(0);
        }
        #endregion
        /// <summary>
        ///     Initialisiert eine neue Instanz der
        ///     <see cref="ProgressDialog"/> Klasse.
        /// </summary>
        public ProgressDialog()
        {
            InitializeComponent();
            // Pressing the left mouse button anywhere on the window drags it.
            MouseLeftButtonDown += delegate { DragMove(); };
        }
        #region IOwnerSetable Member
        /// <summary>
        ///     Legt den Eigentuerer dieses Fensters fest.
        /// </summary>
        /// <param name="handle">
        ///     Das Handle des Eigentuerers dieses Fensters.
        /// </param>
        public void SetOwner(IntPtr handle)
        {
            // Sets a Win32 owner handle, for an owner that is not a WPF Window.
            new WindowInteropHelper(this).Owner = handle;
        }
        /// <summary>
        ///     Legt den Eigentuerer dieses Fensters fest.
        /// </summary>
        /// <param name="window">
        ///     Das Eigentuerer-Fenster dieses Fensters.
        /// </param>
        public void SetOwner(Window window)
        {
            Owner = window;
        }
        #endregion
        #region event handlers
        /// <summary>
        ///     Handhabt das Click-Ereignis
        ///     des Abbrechen-Buttons.
        /// </summary>
        /// <param name="sender">
        ///     Das Quellobjekt des Aufrufs.
        /// </param>
        /// <param name="e">
        ///     Die Ereignisparameter.
        /// </param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // OnClosing cancels this while IsVisible is true, so the button closes only once the
            // view model is no longer visible.
            Close();
        }
        /// <summary>
        ///     Handhabt das Window-Closed-Ereignis.
        ///     Gibt die angehaengten Ereignishandler frei.
        /// </summary>
        /// <param name="sender">
        ///     Das Quellobjekt des Aufrufs.
        /// </param>
        /// <param name="e">
        ///     Die Ereignisparameter.
        /// </param>
        private void Window_Closed(object sender, EventArgs e)
        {
            ViewModel.IsVisibleChanged -= viewModel_IsVisibleChanged;
        }
        /// <summary>
        ///     Handhabt das viewModel-IsVisibleChanged-Ereignis.
        /// </summary>
        /// <param name="sender">
        ///     Das Quellobjekt des Aufrufs.
        /// </param>
        /// <param name="e">
        ///     Die Ereignisparameter.
        /// </param>
        private void viewModel_IsVisibleChanged(object sender, EventArgs e)
        {
            // Events from any other sender are ignored.
            if (sender is ProgressIndicatorViewModel == false)
                return;
            var viewModel = (ProgressIndicatorViewModel) sender;
            if (true == viewModel.IsVisible)
            {
                // Removes a running fade-out first; while an animation is active its value
                // overrides the local Opacity of 1.0.
                BeginAnimation(OpacityProperty, null);
                Opacity = 1.0;
                Show();
            }
            else
            {
                // Fades from 1.0 to 0.0 over 500 ms, then hides the window. It is hidden, not
                // closed, so it can be shown again.
                var da = new DoubleAnimation(1.0, 0.0, new Duration(TimeSpan.FromMilliseconds(500)));
                da.Completed += delegate { Hide(); };
                BeginAnimation(OpacityProperty, da);
            }
        }
        #endregion
    }
}
