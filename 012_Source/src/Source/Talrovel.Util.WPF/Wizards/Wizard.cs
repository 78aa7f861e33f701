/*
 * Runs a wizard either as a modal dialog or as a single reusable non-modal window. ShowDialog
 * blocks and returns the dialog's result. Show looks for an open window whose data context is a
 * Wizard and rebinds it instead of opening a second one. Closing a non-modal window from its frame
 * is turned into a cancel by the Closed handler, while cancel and finalize mark the wizard closed
 * first so that handler ignores closes they start. The modal flag is static, so every Wizard
 * instance shares it, and it reflects the latest Show or ShowDialog call.
 */
using System;
using System.Threading;
using System.Windows;
using Talrovel.Util.WPF.Wizards.Views;
using Talrovel.Util.WPF.Wizards.ViewModels;


namespace Talrovel.Util.WPF.Wizards
{
    public class Wizard : WizardBase
    {
        // static fields -----------------------------------------------------------------------------------
        private static bool _isModal;

        
        // methods -----------------------------------------------------------------------------------------
        private WizardDialog _wizardDialog;

        public bool ShowDialog(WizardPageViewModel startPageViewModel, bool showWizardSummary = true,
            double height = 700, double width = 900, ResizeMode resizeMode = ResizeMode.CanResizeWithGrip)
        {
            // reset
            Result = false;
            _wizardClosed = false;
            _isModal = true;

            // prepare
            MainPage = startPageViewModel;
            ShowWizardSummary = showWizardSummary;

            // show dialog
            _wizardDialog = new WizardDialog { ResizeMode = resizeMode };
            _wizardDialog.Height = height;
            _wizardDialog.Width = width;
            _wizardDialog.Wizard = this;
            _wizardDialog.ShowInTaskbar = false;
            
            // If the window closes without setting a result, WPF returns false here.
            return (bool)_wizardDialog.ShowDialog();
        }


        public bool Show(WizardPageViewModel startPageViewModel, bool showWizardSummary = true,
            double height = 700, double width = 900, ResizeMode resizeMode = ResizeMode.CanResizeWithGrip)
        {
            // reset
            Result = false;
            _wizardClosed = false;
            _isModal = false;

            // prepare
            MainPage = startPageViewModel;
            ShowWizardSummary = showWizardSummary;

            // find open wizard
            int wizardCount = 0;
            // Counts the open application windows bound to a Wizard and keeps the last one found.
            for (int i = 0; i < Application.Current.Windows.Count; i++)
            {
                if (Application.Current.Windows[i].DataContext == null) continue;
                if (Application.Current.Windows[i].DataContext.GetType() != typeof (Wizard)) continue;
                wizardCount++;
                _wizardDialog = (WizardDialog)Application.Current.Windows[i];
            }

            // found open wizard
            if (_wizardDialog != null && wizardCount == 1)
            {
                // notify closed
                _wizardDialog.Closed -= dlg_Closed;
                // Removing the handler before adding it keeps it attached only once when the same
                // window is reused again and again.
                _wizardDialog.Closed += dlg_Closed;
                // Rebinding the data context points the window's bindings at this wizard's pages
                // and commands.
                _wizardDialog.DataContext = this;
                
                // start new wizard
                return true;
            }

            // error
            if (_wizardDialog != null)
                throw new Exception("More then one wizard is open. This should never happen.");
            
            
            // create dialog
            _wizardDialog = new WizardDialog { ResizeMode = resizeMode };
            _wizardDialog.Height = height;
            _wizardDialog.Width = width;
            _wizardDialog.ShowInTaskbar = true;
            _wizardDialog.DataContext = this;
            
            
            // notify closed
            _wizardDialog.Closed += dlg_Closed;
            _wizardDialog.Show();

            // new wizard
            return true;
        }

        private static void dlg_Closed(object sender, EventArgs e)
        {
            var dlg = sender as WizardDialog;
            if (dlg == null) return;
            var wizard = dlg.DataContext as Wizard;
            if (wizard == null) return;
            if (wizard._wizardClosed) return;
            // The cancel is queued on the dispatcher rather than run inside the Closed event. The
            // guard above skips windows closed by cancel or finalize, so those are not cancelled a
            // second time.
            dlg.Dispatcher.BeginInvoke(new Action(() => wizard.cancel()));
        }

        protected override void cancel()
        {
            _wizardClosed = true;
            // In modal mode the active page is notified and CloseWizard is raised; in non-modal
            // mode the whole page tree is notified and the window closes itself.
            if (_isModal)
                OnCloseWizard();
            else
            {
                MainPage.OnWizardCanceled();
                Result = false;
                // Close raises Closed, but _wizardClosed is already true, so dlg_Closed returns
                // without queuing another cancel.
                _wizardDialog.Close();
            }
            _wizardDialog = null;
        }


        /// <summary>
        /// This class shows the modal set of controls in both modes.
        /// </summary>
        public override Visibility VisibilityOfModalControls
        {
            get { return Visibility.Visible; }
        }


        public override Visibility VisibilityOfNoneModalControls
        {
            get { return Visibility.Collapsed; }
        }


        protected override void finalize()
        {
            Result = true;
            _wizardClosed = true;
            if (_isModal)
                OnCloseWizard();
            else
            {
                // Completion goes to MainPage, which passes it down to every page in the tree; the
                // modal path tells only the active page.
                MainPage.OnWizardCompleted();
                Result = true;
                _wizardDialog.Close();
            }
            _wizardDialog = null;
        }


        public override void ExecuteUserAction(Action action)
        {
            // Runs the action directly on the calling thread.
            action();
        }
    }
}
