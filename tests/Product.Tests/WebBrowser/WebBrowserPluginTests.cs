/*
 * The tests share the ApplicationCore collection and start the studio through the
 * StudioPluginFolderTests helpers. The configuration test points the static
 * StudioConfigurationManager at a config file in a per-instance temp folder. Dispose clears that
 * setting and removes the folder so other tests see the default configuration again. The command
 * test replaces the registered IWebBrowser with one that logs calls, then checks that each of the
 * five commands calls the matching browser method.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Talrovel.Services.Reporting;
using Talrovel.Services.UserInterface.WebBrowser;
using Unity;
using Xunit;
using ZalroZo;
using ZalroZo.Engine.Infos;
using ZalroZo.Engine.Services.Configuration;
using ZalroZo.WebBrowser.Configuration;

namespace Product.Tests.WebBrowser
{
    /// <summary>
    /// The web-browser (032) and List &amp; Label (015) plug-ins beside the application, loaded by the engine; the
    /// browser's commands on a browser without its WPF view; its configuration section.
    /// </summary>
    [Collection("ApplicationCore")]
    public class WebBrowserPluginTests : IDisposable
    {
        /// <summary>
        /// Logs the name of each navigation method in the order called. URL is a plain property and
        /// the url arguments are ignored.
        /// </summary>
        private class CallLoggingBrowser : IWebBrowser
        {
            public readonly List<string> Calls = new List<string>();

            public string URL { get; set; }

            public void NavigateAndShowBrowser(string url) { Calls.Add("NavigateAndShowBrowser"); }

            public void Navigate(string url) { Calls.Add("Navigate"); }

            public void NavigateBack() { Calls.Add("NavigateBack"); }

            public void Show() { Calls.Add("Show"); }

            public void NavigateForward() { Calls.Add("NavigateForward"); }

            public void NavigateHome() { Calls.Add("NavigateHome"); }

            public void Refresh() { Calls.Add("Refresh"); }
        }

        /// <summary>
        /// A GUID in the name gives each test instance its own configuration folder.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "BrowserConfiguration" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Resetting the static file setting keeps this test's configuration from carrying over
            // to later tests in the collection.
            StudioConfigurationManager.ApplicationConfigurationFile = null;
            if (Directory.Exists(_directory))
            {
                Directory.Delete(_directory, true);
            }
        }

        [Fact]
        public void BothPluginsAreLoadedAndTheBrowserCommandsCallTheBrowser()
        {
            ApplicationCore core = Studio.StudioPluginFolderTests.StartInStudioFolder();

            Studio.StudioPluginFolderTests.AssertPluginLoaded(core, "Talrovel.Services.Reporting.ListAndLabel.dll",
                typeof(Talrovel.Services.Reporting.ListAndLabel.Plugin));
            Studio.StudioPluginFolderTests.AssertPluginLoaded(core, "ZalroZo.WebBrowser.dll", typeof(ZalroZo.WebBrowser.Plugin),
                "ShowBrowser", "BackBrowser", "ForwardBrowser", "HomeBrowser", "RefreshBrowser");
            // Each plugin registers its service in the container during loading.
            Assert.True(core.Container.IsRegistered<IPrintService>());
            Assert.True(core.Container.IsRegistered<IWebBrowser>());

            var browser = new CallLoggingBrowser();
            // Registering after startup replaces the plugin's browser. The logged calls below show
            // that the commands resolve IWebBrowser when they run, not at load time.
            core.Container.RegisterInstance<IWebBrowser>(browser);
            foreach (string command in new[] { "ShowBrowser", "BackBrowser", "ForwardBrowser", "HomeBrowser", "RefreshBrowser" })
            {
                // ExecuteCommand returns true for each of the commands the plugin registered.
                Assert.True(core.CommandManager.ExecuteCommand(command));
            }
            // The calls are checked in order: one browser method per command, in the order the
            // commands ran.
            Assert.Equal(new[] { "Show", "NavigateBack", "NavigateForward", "NavigateHome", "Refresh" }, browser.Calls);
        }

        [Fact]
        public void TheStartUrlIsTheDefaultUntilOneIsSavedAndIsReadBack()
        {
            Directory.CreateDirectory(_directory);
            string configFile = Path.Combine(_directory, "ZalroZo.exe.config");
            // The file declares the BrowserConfiguration section but holds no body for it, so the
            // first read yields defaults.
            File.WriteAllText(configFile, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><configSections>"
                + "<section name=\"BrowserConfiguration\" type=\"ZalroZo.WebBrowser.Configuration.BrowserConfiguration, ZalroZo.WebBrowser\" />"
                + "</configSections></configuration>");
            StudioConfigurationManager.ApplicationConfigurationFile = configFile;

            BrowserConfiguration configuration = BrowserConfiguration.Default;
            Assert.Equal("http://www.vendor.example", configuration.StartURL);
            configuration.StartURL = "http://intranet.example/zalrozo";
            StudioConfigurationManager.Save();
            // Assigning the file again makes the manager read it anew, so the value below comes
            // from what Save wrote, not from the object just changed.
            StudioConfigurationManager.ApplicationConfigurationFile = configFile;

            Assert.Equal("http://intranet.example/zalrozo", BrowserConfiguration.Default.StartURL);
        }

        [Theory]
        [InlineData("")]
        [InlineData("intranet zalrozo")]
        public void AnEmptyOrMalformedStartUrlIsRefused(string url)
        {
            // A fresh instance rather than Default, so this test needs no configuration file.
            var configuration = new BrowserConfiguration();

            // The setter throws on an empty string or a string that is not an absolute URL, and
            // the previous value stays, as the next line checks.
            Assert.ThrowsAny<Exception>(() => configuration.StartURL = url);
            Assert.Equal("http://www.vendor.example", configuration.StartURL);
        }
    }
}
