#region
using System.Windows;
using System.Windows.Controls;


#endregion

namespace ZalroZo.UI.WPF.Views.Dialogs {
    /// <summary>
    ///     Das Control für den Layout-Dialog.
    /// </summary>
    public partial class LayoutEditorControl {
        /// <summary>
        ///     Initialisiert eine neue Instanz der
        ///     <see cref="LayoutEditorControl" /> Klasse.
        /// </summary>
        public LayoutEditorControl() {
            // Loads the XAML layout; this control has no logic of its own beyond that.
            InitializeComponent();
        }
    }
}
