/*
 * Reads display values from an assembly once, at construction, and keeps them as strings.
 */
using System.Globalization;
using System.IO;
using System.Reflection;

namespace ZalroZo.Engine.Infos
{
    /// <summary>
    /// Version, Erstellungsdatum, Kultur und Autor einer Anwendung, gelesen aus ihrer Assembly.
    /// </summary>
    public class ApplicationInformation
    {
        public ApplicationInformation(Assembly assembly)
        {
            Version = assembly.GetName().Version.ToString();
            // Taken from the file on disk, not from the assembly metadata.
            BuildDate = File.GetLastWriteTime(assembly.Location).ToString("d", CultureInfo.CurrentCulture);
            // The thread's current UI culture, not the assembly's own culture.
            Culture = CultureInfo.CurrentUICulture.Name;
            var company = (AssemblyCompanyAttribute)System.Attribute.GetCustomAttribute(assembly, typeof(AssemblyCompanyAttribute));
            // Empty rather than null when the attribute is missing; ApplicationInfo uses this
            // value as the company name.
            Author = company != null ? company.Company : string.Empty;
        }

        public string Version { get; private set; }

        public string BuildDate { get; private set; }

        public string Culture { get; private set; }

        public string Author { get; private set; }
    }
}
