#region
using System.Windows;
using System.Windows.Controls;
using ZalroZo.Engine.ViewModels;

#endregion

namespace ZalroZo.UI.WPF.Views.Dialogs
{
    /// <summary>
    ///     Basisklasse fuer die im Generic-Dialog
    ///     anzuzeigenden Dialog-Controls.
    /// </summary>
    public class DialogUserControl : UserControl
    {
        /// <summary>
        ///     Der DependencyProperty fuer die DialogSizeToContent-Property.
        /// </summary>
        public static readonly DependencyProperty DialogSizeToContentProperty;
        /// <summary>
        ///     Der DependencyProperty fuer die DialogResizeMode-Property.
        /// </summary>
        public static readonly DependencyProperty DialogResizeModeProperty;

        /// <summary>
        ///     Der DependencyProperty fuer die DialogWidth-Property.
        /// </summary>
        public static readonly DependencyProperty DialogWidthProperty;
        /// <summary>
        ///     Der DependencyProperty fuer die DialogHeight-Property.
        /// </summary>
        public static readonly DependencyProperty DialogHeightProperty;
        /// <summary>
        ///     Der DependencyProperty fuer die DialogMinWidth-Property.
        /// </summary>
        public static readonly DependencyProperty DialogMinWidthProperty;
        /// <summary>
        ///     Der DependencyProperty fuer die DialogMinHeight-Property.
        /// </summary>
        public static readonly DependencyProperty DialogMinHeightProperty;
        /// <summary>
        ///     Der DependencyProperty fuer die DialogMaxWidth-Property.
        /// </summary>
        public static readonly DependencyProperty DialogMaxWidthProperty;
        /// <summary>
        ///     Der DependencyProperty fuer die DialogMaxHeight-Property.
        /// </summary>
        public static readonly DependencyProperty DialogMaxHeightProperty;

        /// <summary>
        ///     Initialisiert die Dependency Property.
        /// </summary>
        static DialogUserControl()
        {
            // Registered without metadata, so each property takes its type default:
            // SizeToContent.Manual, ResizeMode.NoResize and 0.0 for every size. There are no
            // change callbacks, so setting a value triggers nothing in this class.
            DialogSizeToContentProperty = DependencyProperty.Register("DialogSizeToContent", typeof (SizeToContent),
                                                                      typeof (DialogUserControl));
            DialogResizeModeProperty = DependencyProperty.Register("DialogResizeMode", typeof (ResizeMode),
                                                                   typeof (DialogUserControl));
            DialogWidthProperty = DependencyProperty.Register("DialogWidth", typeof (double), typeof (DialogUserControl));
            DialogHeightProperty = DependencyProperty.Register("DialogHeight", typeof (double), typeof (DialogUserControl));
            DialogMinWidthProperty = DependencyProperty.Register("DialogMinWidth", typeof (double),
                                                                 typeof (DialogUserControl));
            DialogMinHeightProperty = DependencyProperty.Register("DialogMinHeight", typeof (double),
                                                                  typeof (DialogUserControl));
            DialogMaxWidthProperty = DependencyProperty.Register("DialogMaxWidth", typeof (double),
                                                                 typeof (DialogUserControl));
            DialogMaxHeightProperty = DependencyProperty.Register("DialogMaxHeight", typeof (double),
                                                                  typeof (DialogUserControl));

            // The default style is looked up under the DialogUserControl type. Derived controls
            // inherit this key unless they override the metadata themselves.
            DefaultStyleKeyProperty.OverrideMetadata(typeof (DialogUserControl),
                                                     new FrameworkPropertyMetadata(typeof (DialogUserControl)));
        }
        /// <summary>
        ///     Initialisiert eine neue Instanz der
        ///     <see cref="DialogUserControl"/> Klasse.
        /// </summary>
        public DialogUserControl()
        {
            // Subscribed here so every later DataContext change, including one inherited from the
            // hosting window, refreshes ViewModel and calls OnViewModelChanged.
            DataContextChanged += OnDataContextChanged;
        }
        /// <summary>
        ///     Gibt das ViewModel zurueck oder legt dieses fest.
        /// </summary>
        /// <value>
        ///     Das ViewModel zum Control.
        /// </value>
        public DialogViewModel ViewModel { get; set; }
        /// <summary>
        ///     Gibt zurueck oder legt fest, ob der Dialog
        ///     positiv (OK) beendet werden kann.
        /// </summary>
        public bool IsPositiveButtonEnabled { get; set; }
        /// <summary>
        ///     Gibt zurueck oder legt fest, ob der Dialog
        ///     negativ (Abbrechen) beendet werden kann.
        /// </summary>
        public bool IsNegativeButtonEnabled { get; set; }
        /// <summary>
        ///     Gibt zurueck, ob der Dialog positiv beendet wurde;
        ///     auf <c>true</c> gesetzt, beendet er ihn so.
        /// </summary>
        public bool IsPositiveResult
        {
            // False while the control is in no window, or while the dialog is still open, since
            // DialogResult is then null.
            get { return Window.GetWindow(this)?.DialogResult == true; }
            // Setting true closes the dialog with DialogResult true; setting false does nothing.
            set { CloseDialog(value, true); }
        }
        /// <summary>
        ///     Gibt zurueck, ob der Dialog negativ beendet wurde;
        ///     auf <c>true</c> gesetzt, beendet er ihn so.
        /// </summary>
        public bool IsNegativeResult
        {
            // False while the control is in no window or the dialog is still open; true only after
            // it was closed with DialogResult false.
            get { return Window.GetWindow(this)?.DialogResult == false; }
            // Setting true closes the dialog with DialogResult false; setting false does nothing.
            set { CloseDialog(value, false); }
        }
        /// <summary>
        ///     Beendet den Dialog, in dem das Control liegt,
        ///     mit dem angegebenen Ergebnis.
        /// </summary>
        private void CloseDialog(bool close, bool result)
        {
            var window = Window.GetWindow(this);
            // Without a hosting window nothing happens. Assigning DialogResult closes a window
            // shown with ShowDialog; on a window not shown modally, WPF throws
            // InvalidOperationException.
            if (close && window != null)
                window.DialogResult = result;
        }
        /// <summary>
        ///     Legt das ViewModel fest, sobald das DataContext
        ///     Property geaendert wird.
        /// </summary>
        /// <param name="sender">
        ///     Das Quellobjekt des Aufrufs.
        /// </param>
        /// <param name="e">
        ///     Die Ereignisparameter.
        /// </param>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // ViewModel becomes null when the DataContext is not a DialogViewModel.
            // OnViewModelChanged is still called, so overrides must handle a null ViewModel.
            ViewModel = DataContext as DialogViewModel;
            OnViewModelChanged();
        }
        /// <summary>
        ///     Wird von der ViewModel-Eigenschaft aufgerufen,
        ///     wenn sich diese aendert.
        /// </summary>
        protected virtual void OnViewModelChanged()
        {
        }
        /// <summary>
        ///     Gibt die groesse des Dialoges zurueck oder legt diese fest.
        /// </summary>
        /// <value>
        ///     Das SizeToContent-Ereignis.
        /// </value>
        public SizeToContent DialogSizeToContent
        {
            get { return (SizeToContent) GetValue(DialogSizeToContentProperty); }
            set { SetValue(DialogSizeToContentProperty, value); }
        }
        /// <summary>
        ///     Gibt das ResizeMode des Dialoges zurueck oder legt diese fest.
        /// </summary>
        /// <value>
        ///     Das ResizeMode des Dialoges.
        /// </value>
        public ResizeMode DialogResizeMode
        {
            get { return (ResizeMode) GetValue(DialogResizeModeProperty); }
            set { SetValue(DialogResizeModeProperty, value); }
        }

        /// <summary>
        ///     Gibt die Breite des Dialoges zurueck oder legt diese fest.
        /// </summary>
        /// <value>
        ///     Die Breite des Dialoges.
        /// </value>
        public double DialogWidth
        {
            get { return (double) GetValue(DialogWidthProperty); }
            set { SetValue(DialogWidthProperty, value); }
        }
        /// <summary>
        ///     Gibt die Hoehe des Dialoges zurueck oder legt diese fest.
        /// </summary>
        /// <value>
        ///     Die Hoehe des Dialoges.
        /// </value>
        public double DialogHeight
        {
            get { return (double) GetValue(DialogHeightProperty); }
            set { SetValue(DialogHeightProperty, value); }
        }
        /// <summary>
        ///     Gibt die Mindestbreite des Dialoges zurueck
        ///     oder legt diese fest.
        /// </summary>
        /// <value>
        ///     Die Mindestbreite des Dialoges.
        /// </value>
        public double DialogMinWidth
        {
            get { return (double) GetValue(DialogMinWidthProperty); }
            set { SetValue(DialogMinWidthProperty, value); }
        }
        /// <summary>
        ///     Gibt die Mindesthoehe des Dialoges zurueck oder
        ///     legt diese fest.
        /// </summary>
        /// <value>
        ///     Die Mindesthoehe des Dialoges.
        /// </value>
        public double DialogMinHeight
        {
            get { return (double) GetValue(DialogMinHeightProperty); }
            set { SetValue(DialogMinHeightProperty, value); }
        }
        /// <summary>
        ///     Gibt die maximale Breite des Dialoges zurueck oder
        ///     legt diese fest.
        /// </summary>
        /// <value>
        ///     Die maximale Breite des Dialoges.
        /// </value>
        public double DialogMaxWidth
        {
            get { return (double) GetValue(DialogMaxWidthProperty); }
            set { SetValue(DialogMaxWidthProperty, value); }
        }
        /// <summary>
        ///     Gibt die maximale Hoehe des Dialoges zurueck oder
        ///     legt diese fest.
        /// </summary>
        /// <value>
        ///     Die maximale Hoehe des Dialoges.
        /// </value>
        public double DialogMaxHeight
        {
            get { return (double) GetValue(DialogMaxHeightProperty); }
            set { SetValue(DialogMaxHeightProperty, value); }
        }
    }
}
