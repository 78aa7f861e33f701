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
        private StudioMessageBoxResult _dialogResult = StudioMessageBoxResult.None;

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageDialog"/> class.
        /// </summary>
        public MessageDialog()
        { }

        #region IMessageBox Members
        public StudioMessageBoxResult Show(string messageBoxText, string caption =  "Hinweis", StudioMessageBoxButton button = StudioMessageBoxButton.OK, StudioMessageBoxImage icon = StudioMessageBoxImage.None, StudioMessageBoxResult defaultResult = StudioMessageBoxResult.OK)
        {
            return default(StudioMessageBoxResult);
        }
        #endregion

        /// <summary>
        /// Raises the <see cref="E:YesButtonClick"/> event.
        /// </summary>
        protected override void YesButtonClick()
        { }

        /// <summary>
        /// Raises the <see cref="E:NoButtonClick"/> event.
        /// </summary>
        protected override void NoButtonClick()
        { }
        
        /// <summary>
        /// Raises the <see cref="E:OKButtonClick"/> event.
        /// </summary>
        protected override void OKButtonClick()
        { }

        /// <summary>
        /// Raises the <see cref="E:CancelButtonClick"/> event.
        /// </summary>
        protected override void CancelButtonClick()
        { }
    }
}
