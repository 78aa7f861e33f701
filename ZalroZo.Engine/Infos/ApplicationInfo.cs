/*
 * Derives the running application's folder, company, product and update address from one assembly,
 * reading everything once in the constructor. The company and product names then name the
 * per-machine and per-user data folders.
 */
using System;
using System.Configuration;
using System.IO;
using System.Reflection;

namespace ZalroZo.Engine.Infos
{
    /// <summary>
    /// Die Informationen der laufenden Anwendung: ihr Verzeichnis und ihre Assembly.
    /// </summary>
    public class ApplicationInfo : IApplicationInfo
    {
        /// <summary>
        /// GetEntryAssembly returns null when the host is unmanaged code, so this library's own
        /// assembly is used instead.
        /// </summary>
        public ApplicationInfo()
            : this(Assembly.GetEntryAssembly() ?? typeof(ApplicationInfo).Assembly)
        {
        }

        public ApplicationInfo(Assembly applicationAssembly)
        {
            // When no directory can be taken from the assembly location, the app domain's base
            // directory is used.
            ApplicationLocation = Path.GetDirectoryName(applicationAssembly.Location) ?? AppDomain.CurrentDomain.BaseDirectory;
            ApplicationInformation = new ApplicationInformation(applicationAssembly);
            CompanyName = ApplicationInformation.Author;
            var product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(applicationAssembly, typeof(AssemblyProductAttribute));
            // Without a product attribute the simple assembly name is used, e.g. an assembly named
            // App gives the product name App.
            ProductName = product != null ? product.Product : applicationAssembly.GetName().Name;
            // Must come after CompanyName and ProductName are set, because the directories are
            // built from them.
            Directories = new ApplicationDirectories(CompanyName, ProductName);
            // Null when the configuration has no such key.
            ProductUpdateURL = ConfigurationManager.AppSettings["ProductUpdateURL"];
        }

        public string ApplicationLocation { get; private set; }

        public ApplicationInformation ApplicationInformation { get; private set; }

        public string CompanyName { get; private set; }

        public string ProductName { get; private set; }

        public ApplicationDirectories Directories { get; private set; }

        public string ProductUpdateURL { get; private set; }

        public string PersonalLocalAppdataPath
        {
            // Null names become empty path segments, because Path.Combine throws on null.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), CompanyName ?? string.Empty, ProductName ?? string.Empty); }
        }
    }
}
