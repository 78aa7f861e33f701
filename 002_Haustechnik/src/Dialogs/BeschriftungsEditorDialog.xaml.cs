using System.Windows.Controls;

namespace ZalroZo.Haustechnik.Beschriftung.Dialogs
{
    /// <summary>
    /// Der Dialog des Beschriftungseditors (<see cref="ViewModels.BeschriftungsEditorViewModel"/>): Text und Schrift
    /// der Beschriftung, ihre Vorschau.
    /// </summary>
    public partial class BeschriftungsEditorDialog : UserControl
    {
        public BeschriftungsEditorDialog()
        {
            InitializeComponent();
        }
    }
}
