/*
 * Tests write a config file into a fresh temp folder and point StudioConfigurationManager at it.
 * They then read the UIConfiguration section through its untyped properties, calling its methods
 * by reflection. OpenSection writes the section declaration plus the given XML and then calls
 * Reopen, which sets the file and fetches the section at application level. Dispose clears the
 * manager's file before deleting the folder, so later tests do not read a vanished file. The tests
 * cover saving and reading back, keeping layouts and window positions, recording open documents,
 * and reopening the last project.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using Unity;
using Xunit;
using ZalroZo;
using ZalroZo.Engine.DocumentModel;
using ZalroZo.Engine.Infos;
using ZalroZo.Engine.Services.Configuration;
using ZalroZo.Services;
using ZalroZo.UI.WPF.Views.Container;

namespace Product.Tests.Studio
{
    /// <summary>
    /// The studio's UI settings in the application configuration (section "UIConfiguration", an internal class of
    /// ZalroZo.UI.WPF read here through the public configuration API: Mono cannot check that assembly's friends).
    /// </summary>
    [Collection("ApplicationCore")]
    public class UIConfigurationSectionTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens; xUnit makes a new instance per test,
        /// so each test gets its own folder.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "UIConfiguration" + Guid.NewGuid().ToString("N"));
        private readonly string _configFile;

        public UIConfigurationSectionTests()
        {
            Directory.CreateDirectory(_directory);
            _configFile = Path.Combine(_directory, "ZalroZo.exe.config");
        }

        public void Dispose()
        {
            // Cleared first so no other test picks up this test's file.
            StudioConfigurationManager.ApplicationConfigurationFile = null;
            Directory.Delete(_directory, true);
        }

        private StudioConfigurationSection OpenSection(string section)
        {
            // The declaration names the section type by assembly-qualified name, so the
            // configuration system loads it from ZalroZo.UI.WPF; an empty section string leaves
            // every value at its default.
            File.WriteAllText(_configFile, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><configSections>"
                + "<section name=\"UIConfiguration\" type=\"ZalroZo.UI.WPF.Settings.UIConfigurationSection, ZalroZo.UI.WPF\" />"
                + "</configSections>" + section + "</configuration>");
            return Reopen();
        }

        private StudioConfigurationSection Reopen()
        {
            // Set before every read, so a read after Save goes through the same file.
            StudioConfigurationManager.ApplicationConfigurationFile = _configFile;
            return StudioConfigurationManager.GetSection("UIConfiguration", true, StudioConfigurationLevel.Application);
        }

        private static object Value(ConfigurationElement element, string name)
        {
            // Works on any element by its configuration property name, the XML attribute name,
            // without touching the internal type's members.
            return element.ElementInformation.Properties[name].Value;
        }

        [Fact]
        public void ASectionIsSavedAndReadBack()
        {
            StudioConfigurationSection section = OpenSection(string.Empty);
            section.ElementInformation.Properties["ThemeName"].Value = "Dunkel";
            section.ElementInformation.Properties["dockinglayout"].Value = "<RadDocking />";

            StudioConfigurationManager.Save();
            StudioConfigurationSection read = Reopen();

            Assert.Equal("ZalroZo.UI.WPF.Settings.UIConfigurationSection", read.GetType().FullName);
            // saveviewlayout was never set, so the true read back is its default.
            Assert.Equal(new object[] { "Dunkel", "<RadDocking />", true }, new[] { Value(read, "ThemeName"), Value(read, "dockinglayout"), Value(read, "saveviewlayout") });
        }

        [Fact]
        public void TheSectionKeepsTheLayoutsAndWindowPositionsItIsGivenAndSavesTheOpenDocuments()
        {
            StudioConfigurationSection section = OpenSection("<UIConfiguration>"
                + "<Layouts><addElement key=\"Default\" layout=\"&lt;RadDocking /&gt;\" /></Layouts>"
                + "<WindowsLocations><addElement windowID=\"MainWindow\" left=\"10\" top=\"20\" width=\"800\" height=\"600\" maximized=\"true\" /></WindowsLocations>"
                + "</UIConfiguration>");
            // The files are created empty so the paths exist on disk; the second document is made
            // active.
            string[] files = { Path.Combine(_directory, "Plan A.dwg"), Path.Combine(_directory, "Plan B.dwg") };
            var documents = files.Select(file => new Document(file)).ToList();
            files.ToList().ForEach(file => File.WriteAllText(file, string.Empty));
            documents.ForEach(DocumentsContainer.Instance.Add);
            DocumentsContainer.Instance.ActiveDocument = documents[1];
            try
            {
                // Invoked by reflection because the type is internal; ClosingAll runs in finally
                // so the shared DocumentsContainer singleton is emptied even if the call throws.
                section.GetType().GetMethod("UpdateConfiguration").Invoke(section, null);
            }
            finally
            {
                DocumentsContainer.Instance.ClosingAll();
            }

            // The collections as given (Mono writes unmodified collections only with ConfigurationSaveMode.Full,
            // so they are checked on the section itself; .NET keeps them in the file too).
            ConfigurationElement layout = ((ConfigurationElementCollection)Value(section, "Layouts")).Cast<ConfigurationElement>().Single();
            Assert.Equal(new[] { "Default", "<RadDocking />" }, new[] { Value(layout, "key"), Value(layout, "layout") });
            ConfigurationElement location = ((ConfigurationElementCollection)Value(section, "WindowsLocations")).Cast<ConfigurationElement>().Single();
            // Numeric attributes come back as doubles and maximized as a bool.
            Assert.Equal(new object[] { "MainWindow", 10.0, 20.0, 800.0, 600.0, true },
                new[] { "windowID", "left", "top", "width", "height", "maximized" }.Select(name => Value(location, name)));
            StudioConfigurationSection read = Reopen();
            // The reopened section holds the open documents joined by ';' in container order, plus
            // the active document's full path.
            Assert.Equal(files, ((string)Value(read, "openeddocuments")).Split(';'));
            Assert.Equal(files[1], Value(read, "activedocument"));
        }

        [Fact]
        public void TheStartReopensTheLastProject()
        {
            string project = Path.Combine(_directory, "Bürogebäude.talrovel");
            File.WriteAllText(project, string.Empty);
            // The core is built before Configure runs; the project is then looked up through its
            // container.
            var core = new ApplicationCore(new UnityContainer(), new ApplicationInfo(typeof(UIConfigurationSectionTests).Assembly));
            StudioConfigurationSection section = OpenSection("<UIConfiguration openlastproject=\"true\" lastproject=\"" + project + "\" />");

            // as StudioApplication's start: UIConfigurationSection.DefaultSection.Configure()
            section.GetType().GetMethod("Configure").Invoke(section, null);

            // The opened project is the file named in lastproject, compared by full path.
            Assert.Equal(project, core.Container.Resolve<IProjectServices>().ActiveProject.FullName);
        }
    }
}
