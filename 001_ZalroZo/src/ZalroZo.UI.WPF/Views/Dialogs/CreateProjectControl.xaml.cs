using System.Windows;
using System.Windows.Controls;
using ZalroZo.Engine.ViewModels;

namespace ZalroZo.UI.WPF.Views.Dialogs {
    /// <summary>
    ///     Interaction logic for CreateProjectControl.xaml
    /// </summary>
    public partial class CreateProjectControl {
        private CreateProjectViewModel _NewProjectVM;
        /// <summary>
        ///     Initialisiert eine neue Instanz der
        ///     <see cref="CreateProjectControl" /> Klasse.
        /// </summary>
        public CreateProjectControl() {
            InitializeComponent();
        }
        /// <summary>
        ///     Handhabt das Button --Click-Ereignis.
        ///     Uebernimmt den eingegebenen Projektnamen.
        /// </summary>
        /// <param name="sender">
        ///     Das Quellobjekt des Aufrufs.
        /// </param>
        /// <param name="e">
        ///     Die Ereignisparameter.
        /// </param>
        private void Button_Click(object sender, RoutedEventArgs e) {
            if(_NewProjectVM == null)
                return;
            // The typed name reaches the view model only here, on button click.
            _NewProjectVM.TempPath = _TxtProjectName.Text;
        }
        /// <summary>
        ///     Wird von der ViewModel-Eigenschaft aufgerufen,
        ///     wenn sich diese aendert.
        /// </summary>
        protected override void OnViewModelChanged() {
            if(ViewModel is CreateProjectViewModel == false)
                return;
            _NewProjectVM = ViewModel as CreateProjectViewModel;
            if(_NewProjectVM == null)
                return;
            // Validation runs on TempPath as last copied from the text box; a null path counts as
            // invalid.
            _NewProjectVM.ValidateName = () => {
                var path = _NewProjectVM.TempPath;
                return path != null && RgkdUtilities.ValidateProjectName(path);
            };
            // The text box starts from the view model's TempPath.
            _TxtProjectName.Text = _NewProjectVM.TempPath;
        }
        /// <summary>
        ///     Handhabt das control-loaded-Ereignis.
        /// </summary>
        /// <param name="sender">
        ///     Das Quellobjekt des Aufrufs.
        /// </param>
        /// <param name="e">
        ///     Die Ereignisparameter.
        /// </param>
        private void DialogUserControl_Loaded(object sender, RoutedEventArgs e) {
            // For an InputBoxViewModel the text box is filled from DisplayName when the control
            // loads, replacing any value set earlier.
            if((ViewModel as InputBoxViewModel) == null)
                return;
            _TxtProjectName.Text = ViewModel.DisplayName;
        }
    }
}
