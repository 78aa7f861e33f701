using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Resources;
using ZalroZo.Engine.ResolvedDialogs;
using ZalroZo.Engine.ViewModels;
using ZalroZo.Engine.ViewModels.StandardDialogs;
using Talrovel.Util;
using Microsoft.Win32;

namespace ZalroZo.UI.WPF.Dialogs
{
    /// <summary>
    /// Represents the WPF dialog viewer.
    /// </summary>
    public class DataTemplateDialogViewer : IDataTemplateDialog, IOwnerSetable
    {
        #region Private Fields

        private IntPtr OwnerHandle;
        private Window DialogOwner;

        #endregion Private Fields

        #region IDataTemplateDialog Members

        public void CloseWindow(object viewHandle)
        { }


        public Window CreateProgressDialog(ProgressIndicatorViewModel viewModel)
        { return null; }

        /// <summary>
        /// Gets the owner handle from the dialog.
        /// </summary>
        /// <returns></returns>
        public IntPtr GetOwnerHandle()
        {
            return IntPtr.Zero;
        }

        /// <summary>
        /// Sets the owner by its window handle from the given windowhandle.
        /// </summary>
        /// <param name="handle">The owner handle to set.</param>
        public void SetOwner(IntPtr handle)
        {
        }

        public void SetOwner(Window window)
        {
        }

        /// <summary>
        /// Shows the dialog based on the dialog view model
        /// </summary>
        /// <param name="viewModel">The dialog view model.</param>
        /// <returns></returns>
        public bool? ShowDialog(DialogViewModel viewModel)
        {
            return null;
        }

        public bool? ShowDialog(PropertyDialogViewModel viewModel)
        {
            return null;
        }

        public bool? ShowDialog(FileDialogViewModel viewModel)
        {
            return null;
        }

        public object ShowWindow(DialogViewModel viewModel)
        {
            return null;
        }

        #endregion IDataTemplateDialog Members

        #region Private Methods

        private Window CreateDialog(DialogViewModel viewModel)
        { return null; }

        private bool? ShowWPFFileDialog(FileDialogViewModel viewModel)
        { return null; }

        private bool? ShowWin32FileDialog(FileDialogViewModel viewModel)
        { return null; }

        #endregion Private Methods
    }
}
