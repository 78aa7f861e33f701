using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Xml.Linq;

namespace Talrovel.Util.ToolBars.Utilities
{
    /// <summary>
    /// The user's file of toolbar layouts (in isolated storage): one element per toolbar, by id.
    /// </summary>
    public static class ToolbarConfigurationFile
    {
        private const string FileName = "ToolbarConfiguration.xml";

        /// <summary>
        /// Saves the layout of a toolbar, replacing the one saved before under the same id.
        /// </summary>
        public static void SaveControlLayout(XElement layout)
        {
            IsolatedStorageFile isolatedStorage = IsolatedStorageFile.GetUserStoreForAssembly();
            XElement root;
            if (isolatedStorage.FileExists(FileName))
            {
                using (var stream = new IsolatedStorageFileStream(FileName, FileMode.Open, FileAccess.Read, isolatedStorage))
                    root = XElement.Load(stream);
            }
            else
            {
                root = new XElement("toolbarconfiguration");
            }

            var id = (string)layout.Attribute("id");
            root.Elements().Where(e => (string)e.Attribute("id") == id).Remove();
            root.Add(layout);

            using (var stream = new IsolatedStorageFileStream(FileName, FileMode.Create, FileAccess.Write, isolatedStorage))
                root.Save(stream);
        }
    }
}
