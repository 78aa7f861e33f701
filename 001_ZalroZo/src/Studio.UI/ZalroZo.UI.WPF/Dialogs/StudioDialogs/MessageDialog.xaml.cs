using System.Windows;
using ZalroZo.Engine.ResolvedDialogs;
using ZalroZo.Engine.ResolvedDialogs.MessageBox;

namespace ZalroZo.UI.WPF.Dialogs.StudioDialogs
{
    /// <summary>
    /// Represents a standard message dialog.
    /// </summary>
    internal partial class MessageDialog : StudioBaseDialog, IMessageBox, IOwnerSetable
    {
        /// <summary>
        /// None until Show sets the default result.
        /// </summary>
        private StudioMessageBoxResult _dialogResult = StudioMessageBoxResult.None;

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageDialog"/> class.
        /// </summary>
        public MessageDialog()
        {
            InitializeComponent();
        }

        #region IMessageBox Members
        public StudioMessageBoxResult Show(string messageBoxText, string caption =  "Hinweis", StudioMessageBoxButton button = StudioMessageBoxButton.OK, StudioMessageBoxImage icon = StudioMessageBoxImage.None, StudioMessageBoxResult defaultResult = StudioMessageBoxResult.OK)
        {
            Title = caption;
            MessageText.Text = messageBoxText;
            // Only YesNo and YesNoCancel show Yes and No, and every other choice shows OK. Cancel
            // appears for OKCancel and YesNoCancel.
            bool yesNo = button == StudioMessageBoxButton.YesNo || button == StudioMessageBoxButton.YesNoCancel;
            YesButtonVisibility = NoButtonVisibility = yesNo ? Visibility.Visible : Visibility.Collapsed;
            OKButtonVisibility = yesNo ? Visibility.Collapsed : Visibility.Visible;
            CancelButtonVisibility = button == StudioMessageBoxButton.OKCancel || button == StudioMessageBoxButton.YesNoCancel ? Visibility.Visible : Visibility.Collapsed;
            // closed without a button, the dialog gives the default result
            _dialogResult = defaultResult;
            // Blocks until the dialog closes; a button handler overwrites _dialogResult before
            // that.
            ShowDialog();
            return _dialogResult;
        }
        #endregion

        /// <summary>
        /// Raises the <see cref="E:YesButtonClick"/> event.
        /// </summary>
        protected override void YesButtonClick()
        {
            // The result is set before the base call, which may close the dialog and let Show
            // return. The other button handlers keep the same order.
            _dialogResult = StudioMessageBoxResult.Yes;
            base.YesButtonClick();
        }

        /// <summary>
        /// Raises the <see cref="E:NoButtonClick"/> event.
        /// </summary>
        protected override void NoButtonClick()
        {
            _dialogResult = StudioMessageBoxResult.No;
            base.NoButtonClick();
        }
        
        /// <summary>
        /// Raises the <see cref="E:OKButtonClick"/> event.
        /// </summary>
        protected override void OKButtonClick()
        {
            _dialogResult = StudioMessageBoxResult.OK;
            base.OKButtonClick();
        }

        /// <summary>
        /// Raises the <see cref="E:CancelButtonClick"/> event.
        /// </summary>
        protected override void CancelButtonClick()
        {
            _dialogResult = StudioMessageBoxResult.Cancel;
            base.CancelButtonClick();
        }
    }
}
