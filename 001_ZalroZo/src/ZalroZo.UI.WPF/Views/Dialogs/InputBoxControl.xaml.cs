#region
using ZalroZo.Engine.ViewModels;

using System.Windows;
using System.Windows.Controls;

#endregion

namespace ZalroZo.UI.WPF.Views.Dialogs {
    /// <summary>
    ///     Interaction logic for InputBox.xaml
    /// </summary>
    internal partial class InputBoxControl {
        /// <summary>
        ///     Initialisiert eine neue Instanz der
        ///     <see cref="InputBoxControl" /> Klasse.
        /// </summary>
        public InputBoxControl() {
            InitializeComponent();
            // TargetUpdated only fires for bindings that set NotifyOnTargetUpdated.
            tbInput.TargetUpdated += tbInput_TargetUpdated;
        }
        /// <summary>
        ///     Handhabt das TargetUpdated-Ereignis.
        ///     Der Watermark WIrd aktualisiert.
        /// </summary>
        /// <param name="sender">
        ///     Das Quellobjekt des Aufrufs.
        /// </param>
        /// <param name="e">
        ///     Die Ereignisparameter.
        /// </param>
        private void tbInput_TargetUpdated(object sender, System.Windows.Data.DataTransferEventArgs e) {
            // The handler can run before a DataContext is set. A non-null DataContext must be an
            // InputBoxViewModel, or the cast throws.
            if(DataContext == null) return;
            var vm = (InputBoxViewModel)DataContext;
            // Assigning the same value runs the setter again, so the watermark is refreshed after
            // each binding update.
            vm.WatermarkText = vm.WatermarkText;
        }
    }
}
