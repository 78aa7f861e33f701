// Stand-in for Ixrafen.Tools.IniReader (Ixrafen.Tools is not served by NuGet here); reads the file with ini-parser-netstandard.
using IniParser;
using IniParser.Model;

namespace Ixrafen.Tools
{
    /// <summary>
    /// Reads values from an INI file (sections, keys, values) as Windows reads them.
    /// </summary>
    public class IniReader
    {
        private readonly IniData m_data;

        public IniReader(string fileName)
        {
            FileIniDataParser parser = new FileIniDataParser();
            parser.Parser.Configuration.SkipInvalidLines = true;
            // as GetPrivateProfileString: names in any case, the first of repeated sections and keys counts
            parser.Parser.Configuration.CaseInsensitive = true;
            parser.Parser.Configuration.AllowDuplicateSections = true;
            parser.Parser.Configuration.AllowDuplicateKeys = true;
            m_data = parser.ReadFile(fileName);
        }

        /// <summary>
        /// Returns the value of <paramref name="key"/> in <paramref name="section"/>, or <paramref name="defaultValue"/>
        /// when the section or the key is missing.
        /// </summary>
        public string ReadString(string section, string key, string defaultValue)
        {
            if (m_data.Sections.ContainsSection(section) && m_data[section].ContainsKey(key))
            {
                return m_data[section][key];
            }
            return defaultValue;
        }
    }
}
