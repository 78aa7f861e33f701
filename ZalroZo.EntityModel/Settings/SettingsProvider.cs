namespace ZalroZo.EntityModel.Settings
{
    /// <summary>
    /// Die Einstellungen des Objektmodells, je Art eine Instanz.
    /// </summary>
    public class SettingsProvider
    {
        private static readonly SettingsProvider _current = new SettingsProvider();
        private readonly GeneralOptions _generalOptions = new GeneralOptions();

        public static SettingsProvider Current
        {
            get { return _current; }
        }

        /// <summary>
        /// Die allgemeinen Optionen.
        /// </summary>
        public GeneralOptions GetGeneralOptions()
        {
            return _generalOptions;
        }
    }
}
