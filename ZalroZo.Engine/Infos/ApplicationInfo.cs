using System;
using System.IO;
using System.Reflection;

namespace ZalroZo.Engine.Infos
{
    /// <summary>
    /// Die Informationen der laufenden Anwendung: ihr Verzeichnis und ihre Assembly.
    /// </summary>
    public class ApplicationInfo : IApplicationInfo
    {
        public ApplicationInfo()
            : this(Assembly.GetEntryAssembly() ?? typeof(ApplicationInfo).Assembly)
        {
        }

        public ApplicationInfo(Assembly applicationAssembly)
        {
            ApplicationLocation = Path.GetDirectoryName(applicationAssembly.Location) ?? AppDomain.CurrentDomain.BaseDirectory;
            ApplicationInformation = new ApplicationInformation(applicationAssembly);
        }

        public string ApplicationLocation { get; private set; }

        public ApplicationInformation ApplicationInformation { get; private set; }
    }
}
