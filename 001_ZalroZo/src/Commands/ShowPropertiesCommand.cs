/*
 * Opens a property dialog for any selected object, falling back to the active document when
 * nothing was selected.
 */
using System.Windows.Controls;
using Unity;
using ZalroZo.Engine.CommandModel;
using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.UI.WPF.Views.Container;

namespace ZalroZo.UI.WPF.Commands
{
    [CommandRegistration("ShowProperties")]
    public class ShowPropertiesCommand : StudioCommand
    {
        #region Properties
        public object SelectedObject { get; set; }
        #endregion

        #region Public Functions
        public override bool CanExecute(object parameter)
        {
            return true;
        }

        public override void ExecuteNonInteractive()
        {
            // Uses the first IPropertyDialog from the application controller; unlike the document
            // variant, no title is passed.
            ApplicationCore.Current.ApplicationController.FirstOrDefault<IPropertyDialog>().EditObject(SelectedObject);
        }

        public override void GetUserInput(ref bool cancel)
        {
            // ohne Angabe: das aktive Dokument
            SelectedObject = SelectedObject ?? DocumentsContainer.Instance.ActiveDocument;
            // Cancels when both the selection and the active document are null.
            cancel = SelectedObject == null;
        }
        #endregion
    }
}
