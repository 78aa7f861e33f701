using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Resources;
using ZalroZo.Engine.ResolvedDialogs;
using ZalroZo.Engine.ViewModels;
using ZalroZo.Engine.ViewModels.StandardDialogs;
using Talrovel.Util;
using Microsoft.Win32;
using ZalroZo.UI.WPF.Views.Dialogs;

namespace ZalroZo.UI.WPF.Dialogs
{
    /// <summary>
    /// Represents the WPF dialog viewer.
    /// </summary>
    public class DataTemplateDialogViewer : IDataTemplateDialog, IOwnerSetable
    {
        #region Private Fields

        /// <summary>
        /// When non-zero, this handle takes precedence over DialogOwner for template dialogs and
        /// file dialogs.
        /// </summary>
        private IntPtr OwnerHandle;
        private Window DialogOwner;

        #endregion Private Fields

        #region IDataTemplateDialog Members

        /// <summary>
        /// viewHandle must be a Window, such as the one ShowWindow returns; anything else throws
        /// InvalidCastException.
        /// </summary>
        public void CloseWindow(object viewHandle)
        {
            ((Window)viewHandle).Close();
        }


        public Window CreateProgressDialog(ProgressIndicatorViewModel viewModel)
        {
            var dialog = new ProgressDialog { ViewModel = viewModel };
            // OwnerHandle is not used here. The owner is DialogOwner, or else the application's
            // main window.
            dialog.SetOwner(DialogOwner ?? Application.Current.MainWindow);
            return dialog;
        }

        /// <summary>
        /// Gets the owner handle from the dialog.
        /// </summary>
        /// <returns></returns>
        public IntPtr GetOwnerHandle()
        {
            return OwnerHandle;
        }

        /// <summary>
        /// Sets the owner by its window handle from the given windowhandle.
        /// </summary>
        /// <param name="handle">The owner handle to set.</param>
        public void SetOwner(IntPtr handle)
        {
            OwnerHandle = handle;
        }

        public void SetOwner(Window window)
        {
            DialogOwner = window;
        }

        /// <summary>
        /// Shows the dialog based on the dialog view model
        /// </summary>
        /// <param name="viewModel">The dialog view model.</param>
        /// <returns></returns>
        public bool? ShowDialog(DialogViewModel viewModel)
        {
            // a kept view model starts without the result of its earlier showing
            viewModel.DialogResult = null;
            bool? result = CreateDialog(viewModel).ShowDialog();
            // the view model's result, or the window's where the dialog control closed it
            return viewModel.DialogResult ?? result;
        }

        public bool? ShowDialog(PropertyDialogViewModel viewModel)
        {
            var dialog = new PropertyDialog();
            dialog.EditObject(viewModel);
            return dialog.DialogResult;
        }

        public bool? ShowDialog(FileDialogViewModel viewModel)
        {
            // The WinForms dialog can take an owner known only by its handle. Without one, the WPF
            // dialog is used with a Window owner.
            return OwnerHandle == IntPtr.Zero ? ShowWPFFileDialog(viewModel) : ShowWin32FileDialog(viewModel);
        }

        public object ShowWindow(DialogViewModel viewModel)
        {
            Window window = CreateDialog(viewModel);
            // Modeless, so this returns at once. The returned window is what CloseWindow expects.
            window.Show();
            return window;
        }

        #endregion IDataTemplateDialog Members

        #region Private Methods

        private Window CreateDialog(DialogViewModel viewModel)
        {
            var dialog = new DataTemplateDialog { ViewModel = viewModel };
            // A native owner is set through WindowInteropHelper, because Window.Owner takes only a
            // WPF Window.
            if (OwnerHandle != IntPtr.Zero)
                new WindowInteropHelper(dialog).Owner = OwnerHandle;
            else
                dialog.Owner = DialogOwner ?? Application.Current.MainWindow;
            return dialog;
        }

        private bool? ShowWPFFileDialog(FileDialogViewModel viewModel)
        {
            var dialog = new OpenFileDialog { Title = viewModel.DisplayName, Filter = viewModel.Filter, FileName = viewModel.FileName };
            viewModel.DialogResult = dialog.ShowDialog(DialogOwner ?? Application.Current.MainWindow);
            viewModel.FileName = dialog.FileName;
            return viewModel.DialogResult;
        }

        private bool? ShowWin32FileDialog(FileDialogViewModel viewModel)
        {
            // the owner is a window of another program (e.g. the CAD system), known by its handle only
            var owner = new System.Windows.Forms.NativeWindow();
            owner.AssignHandle(OwnerHandle);
            var dialog = new System.Windows.Forms.OpenFileDialog { Title = viewModel.DisplayName, Filter = viewModel.Filter, FileName = viewModel.FileName };
            // Any result other than OK counts as false.
            viewModel.DialogResult = dialog.ShowDialog(owner) == System.Windows.Forms.DialogResult.OK;
            // Releases the handle after the dialog, so the NativeWindow no longer subclasses the
            // foreign window.
            owner.ReleaseHandle();
            viewModel.FileName = dialog.FileName;
            return viewModel.DialogResult;
        }

        #endregion Private Methods
    }
}
