using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace ZalroZo.Engine.Services.Configuration
{
    /// <summary>
    /// Liest und speichert die Konfigurationsabschnitte des Studios.
    /// </summary>
    public static class StudioConfigurationManager
    {
        private static System.Configuration.Configuration _applicationConfiguration;
        private static string _applicationConfigurationFile;

        /// <summary>
        /// Die Konfigurationsdatei der Anwendung (Vorgabe: die .config-Datei der laufenden Anwendung).
        /// </summary>
        public static string ApplicationConfigurationFile
        {
            get { return _applicationConfigurationFile ?? AppDomain.CurrentDomain.SetupInformation.ConfigurationFile; }
            set
            {
                _applicationConfigurationFile = value;
                _applicationConfiguration = null;
            }
        }

        /// <summary>
        /// Gibt einen in der Konfiguration deklarierten Abschnitt zurück.
        /// </summary>
        /// <param name="sectionName">Der Name des Abschnitts.</param>
        /// <param name="create">Ob der Abschnitt beim nächsten <see cref="Save"/> geschrieben wird, auch wenn er noch fehlt.</param>
        /// <param name="level">Die Ebene der Konfiguration.</param>
        public static StudioConfigurationSection GetSection(string sectionName, bool create, StudioConfigurationLevel level)
        {
            var section = GetConfiguration(level).GetSection(sectionName) as StudioConfigurationSection;
            if (section != null && create && !section.ElementInformation.IsPresent)
            {
                section.SectionInformation.ForceSave = true;
            }
            return section;
        }

        /// <summary>
        /// Die in der Konfiguration deklarierten Abschnitte des Studios und seiner Plugins.
        /// </summary>
        public static IEnumerable<StudioConfigurationSection> GetSections(StudioConfigurationLevel level)
        {
            ConfigurationSectionCollection sections = GetConfiguration(level).Sections;
            return sections.Keys.Cast<string>().Select(name => sections[name]).OfType<StudioConfigurationSection>().ToList();
        }

        /// <summary>
        /// Speichert die geänderten Abschnitte.
        /// </summary>
        public static void Save()
        {
            if (_applicationConfiguration != null)
            {
                _applicationConfiguration.Save(ConfigurationSaveMode.Modified);
            }
        }

        private static System.Configuration.Configuration GetConfiguration(StudioConfigurationLevel level)
        {
            if (_applicationConfiguration == null)
            {
                var map = new ExeConfigurationFileMap { ExeConfigFilename = ApplicationConfigurationFile };
                _applicationConfiguration = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            }
            return _applicationConfiguration;
        }
    }
}
