using ZalroZo.UI.WPF.Views.Dialogs;

namespace ZalroZo.Haustechnik.Beschriftung.Dialogs
{
    /// <summary>
    /// Die Auswahl der Beschriftungsvorlage (<see cref="ViewModels.BeschriftungsVorlagenSelectorViewModel"/>).
    /// </summary>
    public partial class BeschriftungsVorlagenSelectorDialog : DialogUserControl
    {
        public BeschriftungsVorlagenSelectorDialog()
        {
            InitializeComponent();
        }
    }
}
