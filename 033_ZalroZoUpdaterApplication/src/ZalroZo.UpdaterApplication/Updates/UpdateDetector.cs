using System;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace ZalroZo.UpdaterApplication
{
    /// <summary>
    /// Liest die Beschreibung einer Aktualisierung:
    /// <c>&lt;UpdateInfo Version="…"&gt;&lt;File Uri="…"/&gt;…&lt;ShellCommand&gt;…&lt;/ShellCommand&gt;…&lt;/UpdateInfo&gt;</c>.
    /// Die Uris der Dateien sind absolut oder relativ zur Beschreibung.
    /// </summary>
    internal class UpdateDetector
    {
        /// <summary>
        /// Die Aktualisierung für die Installation; leer, wenn die Installation nicht älter ist.
        /// </summary>
        public UpdateInfo GetUpdateInfo(string updateInfoUri, InstallationInfo installationInfo)
        {
            var baseUri = new Uri(updateInfoUri);
            XElement root;
            using (var client = new WebClient())
            {
                root = XElement.Parse(client.DownloadString(baseUri));
            }

            var version = new Version((string)root.Attribute("Version") ?? "0.0");
            if (version <= installationInfo.Version)
            {
                return new UpdateInfo(version, new Uri[0], new string[0]);
            }

            return new UpdateInfo(version,
                                  root.Elements("File").Select(file => new Uri(baseUri, (string)file.Attribute("Uri"))).ToList(),
                                  root.Elements("ShellCommand").Select(command => command.Value).ToList());
        }
    }
}
