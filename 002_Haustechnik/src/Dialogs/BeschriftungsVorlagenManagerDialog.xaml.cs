using ZalroZo.UI.WPF.Views.Dialogs;

namespace ZalroZo.Haustechnik.Beschriftung.Dialogs
{
    /// <summary>
    /// Der Dialog der Verwaltung der Beschriftungsvorlagen (<see
    /// cref="ViewModels.BeschriftungsVorlagenManagerViewModel"/>): die Vorlagen je Verzeichnis und ihre Befehle.
    /// </summary>
    public partial class BeschriftungsVorlagenManagerDialog : DialogUserControl
    {
        public BeschriftungsVorlagenManagerDialog()
        {
            InitializeComponent();
        }
    }
}
