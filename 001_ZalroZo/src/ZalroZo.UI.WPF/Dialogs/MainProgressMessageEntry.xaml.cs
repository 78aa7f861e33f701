namespace ZalroZo.UI.WPF.Dialogs
{
    /// <summary>
    /// Der Eintrag für Fortschrittsmeldungen in der Statusleiste des Hauptfensters.
    /// </summary>
    public partial class MainProgressMessageEntry
    {
        public MainProgressMessageEntry()
        {
            InitializeComponent();
        }
    }
}
