using System.Windows.Controls;

namespace ZalroZo.Haustechnik.Beschriftung.Dialogs
{
    /// <summary>
    /// Die Auswahl der Beschriftungsvorlage (<see cref="ViewModels.BeschriftungsVorlagenSelectorViewModel"/>).
    /// </summary>
    public partial class BeschriftungsVorlagenSelectorDialog : UserControl
    {
        public BeschriftungsVorlagenSelectorDialog()
        {
            InitializeComponent();
        }
    }
}
