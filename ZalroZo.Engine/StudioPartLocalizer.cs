using Talrovel.Util.Localization;

namespace ZalroZo.Engine
{
    /// <summary>
    /// Übersetzt die Texte über die Phrasen des <see cref="LocalizationManager"/>.
    /// </summary>
    public class StudioPartLocalizer : IStudioPartLocalizer
    {
        /// <summary>
        /// Die Phrase zum Schlüssel, oder der Schlüssel selbst, wenn es keine gibt.
        /// </summary>
        public string GetLocalizedString(string key)
        {
            return LocalizationManager.Instance[key];
        }
    }
}
