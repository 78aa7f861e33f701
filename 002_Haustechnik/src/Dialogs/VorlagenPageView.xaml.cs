using System.Windows.Controls;

namespace ZalroZo.Haustechnik.Beschriftung.Dialogs
{
    /// <summary>
    /// Eine Seite der Verwaltung der Beschriftungsvorlagen (<see cref="ViewModels.VorlagenPageViewModel"/>): die
    /// Vorlagen eines Verzeichnisses.
    /// </summary>
    public partial class VorlagenPageView : UserControl
    {
        public VorlagenPageView()
        {
            InitializeComponent();
        }
    }
}
