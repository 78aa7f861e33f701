using ZalroZo.UI.WPF.Views.Dialogs;

namespace ZalroZo.Haustechnik.Beschriftung.Dialogs
{
    /// <summary>
    /// Der Dialog einer Beschriftungsvorlage (<see cref="ViewModels.BeschriftungsVorlagenEditorViewModel"/>): ihre
    /// Schrift.
    /// </summary>
    public partial class BeschriftungsVorlagenEditorDialog : DialogUserControl
    {
        public BeschriftungsVorlagenEditorDialog()
        {
            InitializeComponent();
        }
    }
}
