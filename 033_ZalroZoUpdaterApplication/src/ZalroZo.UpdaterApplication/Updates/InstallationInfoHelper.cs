using System;
using System.IO;
using System.Reflection;

namespace ZalroZo.UpdaterApplication
{
    /// <summary>
    /// Die installierte Version des Produkts und ihr Verzeichnis.
    /// </summary>
    internal class InstallationInfo
    {
        public InstallationInfo(Version version, string directory)
        {
            Version = version;
            Directory = directory;
        }

        public Version Version { get; private set; }

        public string Directory { get; private set; }
    }

    internal static class InstallationInfoHelper
    {
        /// <summary>
        /// Die Installation, zu der diese Anwendung gehört (sie liegt im Installationsverzeichnis).
        /// </summary>
        public static InstallationInfo GetLocalInstallationInfo()
        {
            Assembly updater = Assembly.GetExecutingAssembly();
            return new InstallationInfo(updater.GetName().Version, Path.GetDirectoryName(updater.Location));
        }
    }
}
