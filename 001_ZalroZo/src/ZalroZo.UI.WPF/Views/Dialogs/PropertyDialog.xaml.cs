#region

using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Markup;

using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.Engine.Contracts.UserInterface;
using ZalroZo.Engine.ViewModels.StandardDialogs;
using ZalroZo.UI.WPF.Dialogs;

#endregion

namespace ZalroZo.UI.WPF.Views.Dialogs
{
#pragma warning disable IDE1006 // Benennungsstile
    public partial class PropertyDialog : StudioBaseDialog, IPropertyDialog, IEditor, IEditor<object>
#pragma warning restore IDE1006 // Benennungsstile
    {
        # region Constructor

        /// <summary>
        /// The DataContextChanged handler casts to PropertyDialogViewModel, so any other
        /// DataContext makes it throw.
        /// </summary>
        public PropertyDialog()
        {
            InitializeComponent();
            // the grid edits the objects of the view model
            DataContextChanged += (sender, e) => propertyGrid.SelectedObjects = ((PropertyDialogViewModel)DataContext).Items;
        }

        # endregion

        # region IPropertyDialog Members

        /// <summary>
        ///     Convenience-Methode. Das angebotene Objekt wird in der Property-Grid angezeigt.
        ///     Änderungen werden in die neue PropertyDialogViewModel gelegt.
        /// </summary>
        /// <param name="viewModel"> ViewModel. </param>
        public void EditObject(PropertyDialogViewModel viewModel)
        {
            ViewModel = viewModel;

            // The title and description are taken from the given view model.
            ShowPropertyDialog(viewModel.Title, viewModel.Description);
        }

        /// <summary>
        ///     Überladungs-Convenience-Methode. Das angebotene Objekt wird in der Property-Grid angezeigt.
        ///     Änderungen werden in die ViewModel geschrieben, welche intern für den Dialog erstellt wird.
        /// </summary>
        /// <param name="obj"> Objekt zum editieren. </param>
        /// <param name="title"> Titel für den Dialog. </param>
        /// <param name="description"> Beschreibung für den Dialog. </param>
        public void EditObject(object obj, string title = null, string description = null)
        {
            // The optional title and description go both into the new view model and to the dialog
            // shown.
            ViewModel = new PropertyDialogViewModel(obj) { Description = description, Title = title };

            ShowPropertyDialog(title, description);
        }

        /// <summary>
        ///     Überladungs-Convenience-Methode. Die angebotenen Objekte werden in der Property-Grid angezeigt.
        ///     Änderungen werden in die ViewModel geschrieben, welche intern für den Dialog erstellt wird.
        /// </summary>
        /// <param name="objects">
        ///     Objekte zum editieren. Das erste Element wird im ViewModel als Hauptobjekt behandelt, kann aber über
        ///     die Items-Property wieder geändert werden.
        /// </param>
        /// <param name="title"> Titel für den Dialog. </param>
        /// <param name="description"> Beschreibung für den Dialog. </param>
        public void EditObjects(object[] objects, string title = null, string description = null)
        {
            ViewModel = new PropertyDialogViewModel(objects) { Description = description, Title = title };

            ShowPropertyDialog(title, description);
        }

        /// <summary>
        ///     Den Dialog für den User anzeigen.
        /// </summary>
        /// <param name="title"> Titel für den Dialog. </param>
        /// <param name="description"> Beschreibung für den Dialog. </param>
        private void ShowPropertyDialog(string title, string description)
        {
            // The dialog from here on works with the view model the DataContext holds at this
            // point.
            ViewModel = (PropertyDialogViewModel)DataContext;

            // The application's main window becomes the Win32 owner, so the modal dialog stays in
            // front of it.
            var parentHandle = new WindowInteropHelper(Application.Current.MainWindow).Handle;
            _ = new WindowInteropHelper(this) { Owner = parentHandle };

            // ShowDialog blocks until the dialog closes. Its result is not used here.
            _ = ShowDialog();
        } // ShowPropertyDialog

        /// <summary>
        ///     OK übernimmt die Eingaben mit dem OK-Befehl des ViewModels (und damit der bearbeiteten ViewModels).
        /// </summary>
        protected override void OKButtonClick()
        {
            ((PropertyDialogViewModel)ViewModel).OKCommand.Execute(null);
            // The view model's OK command runs before the base OK handling.
            base.OKButtonClick();
        }
        # endregion

        /// <summary>
        /// Refresh redraws every row of the grid, not just the edited one.
        /// </summary>
        private void propertyGrid_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            // a changed value may change the others shown
            propertyGrid.Refresh();
        }

        # region IEditor<object> Members

        /// <summary>
        ///     Speerigen Editor starten.
        /// </summary>
        /// <param name="objectToEdit"> Objekt zum editieren. </param>
        /// <returns> -1,0,1 </returns>
        public bool? Edit(object objectToEdit)
        {
            // Unlike ShowPropertyDialog, this shows the dialog without setting an owner.
            var viewModel = new PropertyDialogViewModel(objectToEdit);
            ViewModel = viewModel;

            // A negative result takes precedence: null, otherwise true or false from
            // IsPositiveResult.
            _ = ShowDialog();
            // Dialog returns true/false/null
            return IsNegativeResult ? null : IsPositiveResult;
        } // Edit

        # endregion

        #region IEditor Members

        /// <summary>
        ///     Änderungen auf das editerte Objekt übertragen.
        /// </summary>
        public void SubmitChanges() { }

        #endregion
    } // PropertyDialog
} // namespace
