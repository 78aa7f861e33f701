/*
 * Tests the plugin service of ApplicationCore: plugins are found in assemblies beside the
 * application, constructed through the Unity container and notified in order. RecordingPlugin
 * records its constructor and each lifecycle call in a static list that each test clears before
 * loading. Because that list is shared, the ApplicationCore collection keeps these tests from
 * running in parallel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Unity;
using Xunit;
using ZalroZo;
using ZalroZo.Engine.Infos;
using ZalroZo.Engine.PluginModel;
using ZalroZo.Engine.Services.MessageLogger;

namespace Product.Tests.Engine
{
    public class RecordingPlugin : PluginBase
    {
        /// <summary>
        /// Static so that the tests can read the calls of an instance the plugin service creates;
        /// it lives across tests.
        /// </summary>
        public static readonly List<string> Calls = new List<string>();

        public RecordingPlugin(IMessageLoggerService messageLogger)
            : base("Aufzeichnung", "Plugin der Tests")
        {
            // Records whether the container injected a logger service.
            Calls.Add("ctor:" + (messageLogger != null));
        }

        public override void OnLoadingPlugin() { Calls.Add("loading"); }

        public override void OnPluginsLoaded() { Calls.Add("loaded"); }
    }

    [Collection("ApplicationCore")]
    public class PluginServiceTests
    {
        [Fact]
        public void ThePluginServiceLoadsThePluginsFoundBesideTheApplication()
        {
            // The ApplicationInfo is built from the test assembly, so the application location is
            // the folder where RecordingPlugin is found.
            var core = new ApplicationCore(new UnityContainer(), new ApplicationInfo(typeof(PluginServiceTests).Assembly));
            var events = new List<string>();
            core.PluginService.ApplicationStartup += (s, e) => events.Add("ApplicationStartup");
            core.PluginService.EditorStartup += (s, e) => events.Add("EditorStartup");
            RecordingPlugin.Calls.Clear();

            core.LoadPlugins();
            core.Start();

            // The container constructs the plugin, then OnLoadingPlugin and OnPluginsLoaded follow
            // in that order.
            Assert.Equal(new[] { "ctor:True", "loading", "loaded" }, RecordingPlugin.Calls);
            Assert.Equal(new[] { "ApplicationStartup", "EditorStartup" }, events);
            Assert.Contains(typeof(PluginServiceTests).Assembly, core.PluginService.LoadedAssemblies);
            // The core's own assembly is not counted as a loaded plugin assembly.
            Assert.DoesNotContain(typeof(ApplicationCore).Assembly, core.PluginService.LoadedAssemblies);
            // "%" matches any rest of the type name.
            Assert.Equal(new[] { typeof(RecordingPlugin) }, core.PluginService.TypesWithName("Recording%"));
            Assert.Same(core, ApplicationCore.Current);
        }

        [Fact]
        public void LoadingThePluginsAgainLeavesThoseAlreadyLoaded()
        {
            var core = new ApplicationCore(new UnityContainer(), new ApplicationInfo(typeof(PluginServiceTests).Assembly));
            RecordingPlugin.Calls.Clear();

            core.LoadPlugins();
            // Wait blocks until the second load finishes; the unchanged call list shows the plugin
            // is neither constructed nor notified again.
            core.PluginService.LoadPlugins(core.ApplicationInfo.ApplicationLocation).Wait();

            Assert.Equal(new[] { "ctor:True", "loading", "loaded" }, RecordingPlugin.Calls);
        }
    }
}
