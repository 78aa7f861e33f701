namespace ZalroZo.Engine.Services.Configuration
{
    /// <summary>
    /// Ein Abschnitt mit Einstellungen, die der Konfigurationseditor in ihrer deklarierten Reihenfolge zeigt
    /// (nicht alphabetisch).
    /// </summary>
    public abstract class SettingsBaseSection : StudioConfigurationSection
    {
    }
}
