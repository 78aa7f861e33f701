using System.Windows.Controls;

namespace ZalroZo.Haustechnik.Beschriftung.Dialogs
{
    /// <summary>
    /// Der Dialog einer Beschriftungsvorlage (<see cref="ViewModels.BeschriftungsVorlagenEditorViewModel"/>): ihre
    /// Schrift, Positionen und Ausrichtungen.
    /// </summary>
    public partial class BeschriftungsVorlagenEditorDialog : UserControl
    {
        public BeschriftungsVorlagenEditorDialog()
        {
            InitializeComponent();
        }
    }
}
