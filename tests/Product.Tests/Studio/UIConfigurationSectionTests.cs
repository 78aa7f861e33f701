using System;
using System.IO;
using System.Linq;
using Xunit;
using ZalroZo.Engine.DocumentModel;
using ZalroZo.Engine.Services.Configuration;
using ZalroZo.UI.WPF.Settings;
using ZalroZo.UI.WPF.Views.Container;

namespace Product.Tests.Studio
{
    /// <summary>
    /// The studio's UI settings in the application configuration (section "UIConfiguration").
    /// </summary>
    public class UIConfigurationSectionTests : IDisposable
    {
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "UIConfiguration" + Guid.NewGuid().ToString("N"));
        private readonly string _configFile;

        public UIConfigurationSectionTests()
        {
            Directory.CreateDirectory(_directory);
            _configFile = Path.Combine(_directory, "ZalroZo.exe.config");
        }

        public void Dispose()
        {
            StudioConfigurationManager.ApplicationConfigurationFile = null;
            Directory.Delete(_directory, true);
        }

        private UIConfigurationSection OpenSection(string section)
        {
            File.WriteAllText(_configFile, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><configSections>"
                + "<section name=\"UIConfiguration\" type=\"ZalroZo.UI.WPF.Settings.UIConfigurationSection, ZalroZo.UI.WPF\" />"
                + "</configSections>" + section + "</configuration>");
            return Reopen();
        }

        private UIConfigurationSection Reopen()
        {
            StudioConfigurationManager.ApplicationConfigurationFile = _configFile;
            return UIConfigurationSection.DefaultSection;
        }

        [Fact]
        public void ASectionIsSavedAndReadBack()
        {
            UIConfigurationSection section = OpenSection(string.Empty);
            section.ThemeName = "Dunkel";
            section.DockingLayout = "<RadDocking />";
            section.OpenLastProject = true;

            StudioConfigurationManager.Save();
            UIConfigurationSection read = Reopen();

            Assert.Equal("Dunkel", read.ThemeName);
            Assert.Equal("<RadDocking />", read.DockingLayout);
            Assert.True(read.OpenLastProject);
            Assert.True(read.SaveViewLayout);
        }

        [Fact]
        public void UpdatingTheSectionKeepsTheLayoutsAndWindowPositionsItIsGivenAndListsTheOpenDocuments()
        {
            UIConfigurationSection section = OpenSection("<UIConfiguration>"
                + "<Layouts><addElement key=\"Default\" layout=\"&lt;RadDocking /&gt;\" /></Layouts>"
                + "<WindowsLocations><addElement windowID=\"MainWindow\" left=\"10\" top=\"20\" width=\"800\" height=\"600\" maximized=\"true\" /></WindowsLocations>"
                + "</UIConfiguration>");
            string[] files = { Path.Combine(_directory, "Plan A.dwg"), Path.Combine(_directory, "Plan B.dwg") };
            var documents = files.Select(file => new Document(file)).ToList();
            files.ToList().ForEach(file => File.WriteAllText(file, string.Empty));
            documents.ForEach(DocumentsContainer.Instance.Add);
            DocumentsContainer.Instance.ActiveDocument = documents[1];
            try
            {
                section.UpdateConfiguration();
            }
            finally
            {
                DocumentsContainer.Instance.ClosingAll();
            }
            UIConfigurationSection read = Reopen();

            LayoutConfigurationElement layout = read.Layouts.Cast<LayoutConfigurationElement>().Single();
            Assert.Equal(new[] { "Default", "<RadDocking />" }, new[] { layout.Key, layout.Layout });
            WindowLocationConfigurationElement location = read.WindowsLocations.Cast<WindowLocationConfigurationElement>().Single();
            Assert.Equal(new object[] { "MainWindow", 10.0, 20.0, 800.0, 600.0, true },
                new object[] { location.WindowID, location.Left, location.Top, location.Width, location.Height, location.Maximized });
            Assert.Equal(files, read.OpenedDocuments.Split(Path.PathSeparator));
            Assert.Equal(files[1], read.ActiveDocument);
        }
    }
}
