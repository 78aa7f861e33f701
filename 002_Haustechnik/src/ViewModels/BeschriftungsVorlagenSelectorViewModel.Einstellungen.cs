using ZalroZo.Engine.CadApiHelper;

namespace ZalroZo.Haustechnik.Beschriftung.ViewModels
{
    /// <summary>
    /// Was sich die Auswahl der Vorlagen in den Einstellungen der Haustechnik merkt.
    /// </summary>
    public partial class BeschriftungsVorlagenSelectorViewModel
    {
        /// <summary>
        /// Merkt sich das Netzteil der gewählten Vorlage als zuletzt verwendetes (es bestimmt die vorgegebene Vorlage).
        /// </summary>
        private void UpdateHtSettings()
        {
            if (this.SelectedVorlage != null)
            {
                ZalroZoWorkspace.Instance.HtSettings.LetztesNetzteil = (int)this.SelectedVorlage.TrefferKriterium.NodeTyp;
            }
        }
    }
}
