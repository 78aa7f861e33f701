using System;
using System.IO;
using System.Xml;
using System.Reflection;

namespace Talrovel.Symbols.GUI
{
    class AppInfo
    {
        public AppInfo()
        {

        }

        /// <summary>
        /// Checks if a configuration file exists
        /// If 'FileName' does not exist, checks in the user directory
        /// and the global local directory looking for the default file
        /// </summary>
        public static string GetConfigFileName(string FileName, string DefaultName)
        {
            // An existing explicit file wins. Otherwise the user directory is checked before the
            // machine-wide one, so a per-user copy of DefaultName overrides the shared one. An
            // empty string means no candidate exists.
            if (File.Exists(FileName))
                return FileName;

            string fn = DefaultName;

            if (File.Exists(GetUserConfigPath() + Path.DirectorySeparatorChar + fn))
                return GetUserConfigPath() + Path.DirectorySeparatorChar + fn;

            if (File.Exists(GetLocalConfigPath() + Path.DirectorySeparatorChar + fn))
                return GetLocalConfigPath() + Path.DirectorySeparatorChar + fn;

            return string.Empty;
        }
        /// <summary>
        /// Retrieves the configuration path for the local machine
        /// </summary>
        public static string GetLocalConfigPath()
        {
            return GetLocalConfigPath(false);
        }
        /// <summary>
        /// Retrieves the configuration path for the local machine
        /// </summary>
        /// <param name="create">Create the directory if not yet exists</param>
        public static string GetLocalConfigPath(bool create)
        {
            // The result is CommonApplicationData\Company\Product\Version. It is shared by all
            // users of the machine.
            string dir = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            dir += Path.DirectorySeparatorChar + Company;
            dir += Path.DirectorySeparatorChar + Product;
            dir += Path.DirectorySeparatorChar + Version;

            if (create && (!Directory.Exists(dir)))
                Directory.CreateDirectory(dir);

            return dir;
        }
        /// <summary>
        /// Retrieves the configuration path for the current logged on user
        /// </summary>
        public static string GetUserConfigPath()
        {
            return GetUserConfigPath(false);
        }
        /// <summary>
        /// Retrieves the configuration path for the current logged on user
        /// </summary>
        /// <param name="create">Create the directory if not yet exists</param>
        public static string GetUserConfigPath(bool create)
        {
            string dir = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            dir += Path.DirectorySeparatorChar + Company;
            dir += Path.DirectorySeparatorChar + Product;
            dir += Path.DirectorySeparatorChar + Version;

            if (create && (!Directory.Exists(dir)))
                Directory.CreateDirectory(dir);

            return dir;
        }

        /// <summary>
        /// Retrieves the current running version
        /// </summary>
        public static string Version
        {
            get
            {
                System.Diagnostics.FileVersionInfo ver = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                return ver.FileMajorPart.ToString() + "." + ver.FileMinorPart.ToString();
            }
        }
        /// <summary>
        /// Retrieves the current running vendor name
        /// </summary>
        public static string Company
        {
            get
            {
                System.Diagnostics.FileVersionInfo ver = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                return ver.CompanyName;
            }
        }
        /// <summary>
        /// Retrieves the current running product name
        /// </summary>
        public static string Product
        {
            get
            {
                System.Diagnostics.FileVersionInfo ver = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                return ver.ProductName;
            }
        }

        public static void SaveState(string param, string val)
        {
            string fn = GetUserConfigPath(true) + Path.DirectorySeparatorChar + Product + ".xml";
            XmlDocument file = new XmlDocument();
            // No external DTDs or entities are fetched while loading the settings file.
            file.XmlResolver = null;
            XmlNode x = null;
            if (System.IO.File.Exists(fn))
                file.Load(fn);
            else
                file.LoadXml("<?xml version='1.0'?><settings></settings>");

            XmlElement root = file.DocumentElement;
            // param is used both as an XPath relative to the root and as a new element name. It
            // must therefore be a valid XML element name.
            x = root.SelectSingleNode(param);
            if (x == null)
            {
                x = file.CreateElement(param);
                root.AppendChild(x);
            }
            // The file is written only when the value actually changes.
            if (x.InnerText != val)
            {
                x.InnerText = val;
                file.Save(fn);
            }
        }
        public static string LoadState(string param)
        {
            // Passing false means reading state never creates the directory.
            string fn = GetUserConfigPath(false) + Path.DirectorySeparatorChar + Product + ".xml";
            if (!System.IO.File.Exists(fn))
                return "";

            XmlDocument file = new XmlDocument();
            file.XmlResolver = null;
            file.Load(fn);
            XmlElement root = file.DocumentElement;
            if (root == null)
                return "";

            XmlNode x = root.SelectSingleNode(param);
            if (x == null)
                return "";

            return x.InnerText;
        }
    }
}
