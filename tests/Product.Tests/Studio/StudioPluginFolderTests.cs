/*
 * Tests start the engine against the studio's release output folder and check each plug-in its
 * build put there. StartInStudioFolder preloads the test folder's copies of shared DLLs and then
 * loads ZalroZo.exe from the studio folder. It builds an ApplicationCore on a fresh Unity
 * container and calls LoadPlugins, and each test starts its own core. AssertPluginLoaded bundles
 * the usual checks: the file is present, the assembly and plug-in type are loaded, no reflection
 * entries are logged, and the expected commands are registered. Tests that resolve command types
 * register a progress indicator first, as the main window would.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Product.Tests.Product;
using Talrovel.Services.UserInterface;
using Unity;
using Teigha.Geometry;
using Xunit;
using ZalroZo;
using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.Services.CadApi;
using ZalroZo.Engine.Infos;
using ZalroZo.Engine.PluginModel;
using ZalroZo.Haustechnik.Beschriftung.Contracts;
using ZalroZo.Haustechnik.Contracts;
using ZalroZo.Haustechnik.Rohrnetz.GewerkModel;
using ZalroZo.Haustechnik.ViewModels;

namespace Product.Tests.Studio
{
    /// <summary>
    /// The studio's start over its own output folder: the engine is created for ZalroZo.exe as
    /// StudioApplication.InitializeApplication creates it (without the WPF window) and loads the plug-ins that the
    /// studio's build put beside the executable. The test process's own copies of those assemblies are loaded
    /// first, so the loader, finding a file in the studio's folder, gets the copy already loaded: one copy of each
    /// assembly and of the native SQLite library in the process (two copies of e_sqlite3 crash Mono).
    /// </summary>
    [Collection("ApplicationCore")]
    public class StudioPluginFolderTests
    {
        /// <summary>
        /// Four levels up from the test output, then into the studio's Release folder; GetFullPath
        /// folds the ".." segments so the result can be compared by plain string equality with
        /// ApplicationLocation.
        /// </summary>
        internal static readonly string StudioFolder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "001_ZalroZo", "Studio", "bin", "Release"));

        /// <summary>
        /// Builds a new container and core on every call, so no registrations carry over between
        /// tests; the preloading loop has to finish before the executable and the plug-ins are
        /// loaded.
        /// </summary>
        internal static ApplicationCore StartInStudioFolder()
        {
            // Only DLL names present in both folders are preloaded, and they are taken from the
            // test folder; DLLs that exist only beside the studio are left for LoadPlugins.
            string testFolder = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in Directory.GetFiles(StudioFolder, "*.dll").Select(Path.GetFileName)
                .Where(file => File.Exists(Path.Combine(testFolder, file))))
            {
                Assembly.LoadFrom(Path.Combine(testFolder, file));
            }
            // Loaded from the studio folder, so the ApplicationInfo built from it places the
            // application there, which is the folder LoadPlugins then scans.
            Assembly studio = Assembly.LoadFrom(Path.Combine(StudioFolder, "ZalroZo.exe"));
            var core = new ApplicationCore(new UnityContainer(), new ApplicationInfo(studio));
            core.LoadPlugins();
            return core;
        }

        /// <summary>
        /// The command check is a subset check: each name passed must be registered by a command
        /// type from the plug-in's own assembly, extra commands are allowed, and an empty list
        /// always passes.
        /// </summary>
        internal static void AssertPluginLoaded(ApplicationCore core, string assemblyFile, Type plugin, params string[] commands)
        {
            Assert.True(File.Exists(Path.Combine(StudioFolder, assemblyFile)), assemblyFile + " is not beside ZalroZo.exe");
            Assert.Contains(plugin.Assembly, core.PluginService.LoadedAssemblies);
            Assert.Contains(plugin, core.PluginService.Types);
            // Indexed by the plug-in type's full name; an empty entry means no reflection problems
            // were recorded while that type was loaded.
            Assert.Empty(core.PluginService.ReflectionLogger[plugin.ToString()]);
            // Filtering by the command type's assembly keeps a same-named command from another
            // plug-in from satisfying the check.
            Assert.Subset(core.CommandManager.Commands.Where(command => command.CommandType.Assembly == plugin.Assembly)
                .Select(command => command.Name).ToHashSet(), commands.ToHashSet());
        }

        [Fact]
        public void TheStudioLoadsTheDatanormPluginItsBuildPutBesideIt()
        {
            ApplicationCore core = StartInStudioFolder();

            // Proves the location came from ZalroZo.exe's assembly and not from the test assembly.
            Assert.Equal(StudioFolder, core.ApplicationInfo.ApplicationLocation);
            AssertPluginLoaded(core, "Talrovel.Product.Database.dll", typeof(Talrovel.Product.Database.Plugin));
        }

        [Fact]
        public void TheStudioLoadsTheHaustechnikPluginAndRegistersItsCommands()
        {
            ApplicationCore core = StartInStudioFolder();

            AssertPluginLoaded(core, "ZalroZo.Haustechnik.dll", typeof(ZalroZo.Haustechnik.Plugin),
                "ExportDrawing", "ShowLayerTree", "ConfigureDrawingValidation", "EditBuildingData", "CreateLevelFrame",
                "ScaleDrawing", "ChangeDrawingType", "AddEntity", "ShowDpniInfo", "StartVDIManager", "CreateAllStudioLayer",
                "ShowXData", "ShowEntity", "ShowHandle", "RemoveHandle", "ZoomToPoint", "ShowScaleFactor");
        }

        [Fact]
        public void TheHaustechnikStartRegistersTheContextThatTheCommandsOfThePluginsBuiltOnItAskFor()
        {
            // Gives the Haustechnik start an active drawing with one line, so the graphic service
            // can be checked against a known handle.
            ApplicationCore core = StartInStudioFolder();
            var drawing = new CadDocument();
            CadHandle line = drawing.ModelSpace.AddGraphicObject(new CadLine("TW", new Point3d(0, 0, 0), new Point3d(1, 0, 0)));
            core.DocumentWorkspace = new CadDocumentWorkspace(new CadApplication { ActiveDocument = drawing });
            // The studio's main window registers its progress indicator.
            core.Container.RegisterInstance<IProgressIndicator>(new Fortschritt());

            // Resolving the context pulls in the toolbar view model, the graphic service and the
            // active trade registered by the plug-ins' starts.
            var context = core.Container.Resolve<IHaustechnikContext>();

            // Same instance both times, so the container hands out one shared toolbar view model.
            Assert.Same(context.HaustechnikToolbarViewModel, core.Container.Resolve<HaustechnikToolbarViewModel>());
            // The graphic service must see the object of the workspace's active document, looked
            // up by the handle's raw value.
            Assert.Same(drawing.ModelSpace.GetGraphicObject(line), context.CadGraphicService.CadGraphic.GetCadGraphicObject(line.Value));
            // The trades the Rohrnetz plug-in's start adds to the toolbar; the first is active: the service finds it by its module id.
            Assert.Equal(new[] { "TW", "AW", "HZ", "NG" }, context.HaustechnikToolbarViewModel.Gewerke.Select(gewerk => gewerk.GewerkId.ToString()));
            Assert.IsType<TrinkwasserGewerkViewModel>(context.AktivesGewerk);
            // The active trade must be the same object the service returns for the context's
            // module id.
            Assert.Same(context.AktivesGewerk, context.HaustechnikService.GetGewerkViewModel(context.ModuleId));
            foreach (string name in new[] { "AddObject", "CreateTrace", "SmartTrace", "AddÜberSprünge", "ListAllPipes", "TryTS", "ValidateDrawing",
                "ShowVdiManager", "EditRoofDrain", "ScanPipeNetwork", "QuickScanPipeNetwork", "FindeUngültigeLeitungen", "StartSchemaGenerator", "EditLabellingOptions" })
            {
                // Resolving the command type through the container fails if any of its constructor
                // dependencies are unregistered; Single also fails when the name is missing or
                // registered twice.
                Assert.NotNull(core.Container.Resolve(core.CommandManager.Commands.Single(command => command.Name == name).CommandType));
            }
        }

        [Fact]
        public void ClearFavouritesIsCreatedWithTheSymbolLibraryOfTheRohrnetzTrade()
        {
            ApplicationCore core = StartInStudioFolder();

            // ExecuteCommand returns true only if the command could be built with its symbol
            // library and ran.
            Assert.True(core.CommandManager.ExecuteCommand("ClearFavourites"));
        }

        [Fact]
        public void TheStudioLoadsTheXRefWizardAndThePlotWizardAndRegistersTheirCommands()
        {
            ApplicationCore core = StartInStudioFolder();

            AssertPluginLoaded(core, "ZalroZo.CadEditor.XRefWizard.dll", typeof(ZalroZo.CadEditor.XRefWizard.Plugin), "SetXRef");
            // The plot wizard has no plug-in class: the engine registers its commands.
            Assembly plotWizard = typeof(ZalroZo.CadEditor.PlotWizard.PlotModel).Assembly;
            // The plot wizard is checked by hand because AssertPluginLoaded needs a plug-in type,
            // and this assembly has none.
            Assert.True(File.Exists(Path.Combine(StudioFolder, "ZalroZo.CadEditor.PlotWizard.dll")));
            Assert.Contains(plotWizard, core.PluginService.LoadedAssemblies);
            // An exact match, sorted by name so the order of registration does not matter.
            Assert.Equal(new[] { "PlotWizard", "PrintDocument" }, core.CommandManager.Commands
                .Where(command => command.CommandType.Assembly == plotWizard).Select(command => command.Name).OrderBy(name => name));
        }

        [Fact]
        public void TheStudioLoadsTheAutoCadProviderPlugin()
        {
            ApplicationCore core = StartInStudioFolder();

            AssertPluginLoaded(core, "ZalroZo.CadApi.AutoCad2009Provider.plugin.dll", typeof(ZalroZo.CadApi.AutoCadProvider.Plugin));
        }

        [Fact]
        public void TheStudioLoadsTheCadEditorPluginWhichAddsInsertBitmapToTheMenu()
        {
            ApplicationCore core = StartInStudioFolder();

            AssertPluginLoaded(core, "ZalroZo.CadEditor.dll", typeof(ZalroZo.CadEditor.Logic.Plugin));
            // Each Single fails if the tab, group or subgroup is missing or duplicated along the
            // Talrovel, Edit, Insert path.
            var insert = core.MainMenu.Groups.Single(tab => tab.Name == "Talrovel")
                .Groups.Single(group => group.Name == "Edit").Groups.Single(group => group.Name == "Insert");
            Assert.NotNull(insert.Items.Single(item => item.Name == "Insert bitmap").Command);
        }

        [Fact]
        public void TheStudioLoadsTheCadEditorViewsItsBuildPutBesideIt()
        {
            ApplicationCore core = StartInStudioFolder();

            Assert.True(File.Exists(Path.Combine(StudioFolder, "ZalroZo.CadEditor.Views.dll")));
            // Matched by simple assembly name because no type from the views assembly is
            // referenced here.
            Assert.Contains(core.PluginService.LoadedAssemblies, assembly => assembly.GetName().Name == "ZalroZo.CadEditor.Views");
        }

        [Fact]
        public void TheStudioLoadsTheRohrnetzPluginAndRegistersItsCommands()
        {
            ApplicationCore core = StartInStudioFolder();

            AssertPluginLoaded(core, "ZalroZo.Haustechnik.Rohrnetz.dll", typeof(ZalroZo.Haustechnik.Rohrnetz.Plugin),
                "ScanPipeNetwork", "QuickScanPipeNetwork", "ValidateDrawing", "ShowVdiManager", "EditRoofDrain", "ListAllPipes",
                "SetRohrnetzEntityZCoordinateToZero", "SetRohrsegmentZCoordinateToZero", "FixEntityPositions",
                "FixReferencePointPositions", "ConnectObject", "SmartPipe", "MagicLine", "SmartTrace", "CreateTrace",
                "SmartStamp", "AddObject", "AlignUserCoordinateSystem", "RotateUserCoordinateSystemToZero", "ClearFavourites",
                "FindeUngültigeLeitungen", "AddÜberSprünge", "TryTS", "StartSchemaGenerator",
                "CalculatePipeNetwork", "AnalyzePipeNetwork", "ShowSettingList", "EditFlowPath", "EditSection");
        }

        [Fact]
        public void TheStudioLoadsTheDrawingConverterPluginAndRegistersItsCommands()
        {
            ApplicationCore core = StartInStudioFolder();

            AssertPluginLoaded(core, "ZalroZo.Haustechnik.DrawingConverter.dll", typeof(ZalroZo.Haustechnik.DrawingConverter.Plugin),
                "ImportTalrovelProject", "RemoveAecLayer", "ConvertCommand");
        }

        [Fact]
        public void TheStudioLoadsTheLabellingPluginWhichRegistersItsServicesForItsCommands()
        {
            ApplicationCore core = StartInStudioFolder();
            // The studio's main window registers its progress indicator.
            core.Container.RegisterInstance<IProgressIndicator>(new Fortschritt());

            AssertPluginLoaded(core, "ZalroZo.Haustechnik.Beschriftung.dll", typeof(ZalroZo.Haustechnik.Beschriftung.Plugin),
                "LabelAllObjects", "UpdateLabelling", "ResetLabelling", "DeleteAllLabels", "DeleteLabel", "LabelObject",
                "LabelObjectIndividual", "AddText", "MoveLabelling", "CreateLegend", "UpdateLegend", "EditLabellingTemplates",
                "EditLabellingOptions", "EditTextStyles", "ShowBoundingBox", "ShowBoundingLine", "OptiPos");
            // The interface must map to the plug-in's concrete service after the plug-ins load.
            Assert.IsType<ZalroZo.Haustechnik.Beschriftung.PositionierungsService>(core.Container.Resolve<IPositionierungsService>());
            foreach (string name in new[] { "LabelAllObjects", "UpdateLabelling", "ResetLabelling", "DeleteAllLabels", "OptiPos" })
            {
                // Each of these command types must be constructible from the container's
                // registrations.
                Assert.NotNull(core.Container.Resolve(core.CommandManager.Commands.Single(command => command.Name == name).CommandType));
            }
        }
    }
}
