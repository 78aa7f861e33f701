using System;
using System.IO;
using System.Windows;
using Product.Tests.Studio;
using Talrovel.Services.Persistence;
using Teigha.Geometry;
using Unity;
using Xunit;
using ZalroZo;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.Services.CadApi;
using ZalroZo.CadEditor.PlotWizard;
using ZalroZo.CadEditor.PlotWizard.Calculators;
using ZalroZo.CadEditor.PlotWizard.Commands;
using ZalroZo.CadEditor.PlotWizard.Configuration;
using ZalroZo.Services;

namespace Product.Tests.PlotWizard
{
    /// <summary>
    /// The plot wizard (037) without its WPF pages: splitting a drawing over sheets, the plot configuration, the plot of
    /// the active drawing (the VectorDraw stand-in writes a line per sheet into the plot file) with the model set as the
    /// pages set it, and the plot with the configuration kept from the last one.
    /// </summary>
    [Collection("ApplicationCore")]
    public class PlotWizardTests : IDisposable
    {
        /// <summary>
        /// xUnit makes an instance per test, so every test gets its own folder, and Dispose removes
        /// it.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "PlotWizard" + Guid.NewGuid().ToString("N"));

        public PlotWizardTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private string PlotFile
        {
            get { return Path.Combine(_folder, "plot.plt"); }
        }

        /// <summary>
        /// The studio with the drawing active and a user repository in the test's folder.
        /// </summary>
        private ApplicationCore StartStudioOn(CadDocument drawing)
        {
            // The user repository is registered as an instance, so the command and the test read
            // the same file.
            ApplicationCore core = StudioPluginFolderTests.StartInStudioFolder();
            core.DocumentWorkspace = new CadDocumentWorkspace(new CadApplication { ActiveDocument = drawing });
            core.Container.RegisterInstance<IUserRepository>(new UserRepository(Path.Combine(_folder, "User.storage")));
            return core;
        }

        [Fact]
        public void ADrawingLargerThanOneSheetIsSplitOverAsManySheetsAsItNeedsAcrossAndDown()
        {
            // 1000 / 420 = 2.38 and 600 / 297 = 2.02, both rounded up to 3 sheets.
            var calculator = new SplittingCalculator { RectAvailable = new Rect(0, 0, 420, 297), RectNeeded = new Rect(0, 0, 1000, 600) };

            calculator.CalculateSplittings();

            Assert.Equal(new[] { 3, 3 }, new[] { calculator.CountWidth, calculator.CountHeight });
        }

        [Fact]
        public void ThePlotConfigurationIsSavedInTheUserRepositoryAndReadBack()
        {
            // A second repository on the same file proves the configuration reached the disk.
            new UserRepository(Path.Combine(_folder, "user.storage")).SaveObject(new PlotConfiguration { IsAlreadyPrintedByWizard = true });

            IUserRepository reopened = new UserRepository(Path.Combine(_folder, "user.storage"));
            Assert.True(reopened.LoadObject<PlotConfiguration>().IsAlreadyPrintedByWizard);
        }

        [Fact]
        public void TheWizardPlotsADrawingNeeding1200By700MillimetresOnA1LandscapeOnTwoByTwoSheetsAndKeepsItsConfiguration()
        {
            var drawing = new CadDocument();
            // Drawing extents 10..130 by 20..90, so 120 x 70 m.
            drawing.ModelSpace.AddGraphicObject(new CadLine("TW", new Point3d(10, 20, 0), new Point3d(130, 90, 0)));
            ApplicationCore core = StartStudioOn(drawing);
            // The studio's container gives the command the wizard, which is WPF: Mono cannot load it.
            var command = new StartPlotWizardCommand(null, core.Container.Resolve<IProjectServices>());
            // As the pages set it: the drawing's extents (120 x 70 m) at 1:100 (the default) on A1 landscape, into a file.
            command.PlotModel.Paper = PlotPaper.A1;
            command.PlotModel.Landscape = true;
            command.PlotModel.PlotToFile = true;
            command.PlotModel.FileName = PlotFile;

            // At 1:100 that is 1200 x 700 mm; 1200 / 841 and 700 / 594 both round up to 2 sheets.
            command.ExecuteNonInteractive();

            // A1 landscape is 841 x 594 mm: 84.1 x 59.4 m of the drawing a sheet, row by row from the lower left.
            Assert.Equal(new[]
            {
                "paper=A1 landscape=True window=10 20 94.1 79.4 scale=1:100",
                "paper=A1 landscape=True window=94.1 20 130 79.4 scale=1:100",
                "paper=A1 landscape=True window=10 79.4 94.1 90 scale=1:100",
                "paper=A1 landscape=True window=94.1 79.4 130 90 scale=1:100",
            }, File.ReadAllLines(PlotFile));
            // The name must match the one StartStudioOn registers, since file names can be
            // case-sensitive.
            PlotConfiguration kept = new UserRepository(Path.Combine(_folder, "User.storage")).LoadObject<PlotConfiguration>();
            Assert.True(kept.IsAlreadyPrintedByWizard);
            // The plot model is saved along with the flag.
            Assert.Equal(PlotPaper.A1, kept.PlotModel.Paper);
        }

        [Fact]
        public void TheWizardPlotsNothingOfAnEmptyDrawing()
        {
            ApplicationCore core = StartStudioOn(new CadDocument());
            var command = new StartPlotWizardCommand(null, core.Container.Resolve<IProjectServices>());
            command.PlotModel.PlotToFile = true;
            command.PlotModel.FileName = PlotFile;

            command.ExecuteNonInteractive();

            // An empty drawing has no extents, so no plot file is created.
            Assert.False(File.Exists(PlotFile));
        }

        [Fact]
        public void PrintDocumentPlotsWithTheConfigurationKeptFromTheLastPlot()
        {
            ApplicationCore core = StartStudioOn(new CadDocument());
            // Kept from the last plot: a window of 58 x 30 m at 1:200 (290 x 150 mm) on A3 portrait with a border of 10 mm.
            core.Container.Resolve<IUserRepository>().SaveObject(new PlotConfiguration
            {
                IsAlreadyPrintedByWizard = true,
                PlotModel = new PlotModel
                {
                    RangeType = PlotRangeType.Window, Range = new Rect(0, 0, 58, 30), Scale = 200, Paper = PlotPaper.A3, Border = 10,
                    PlotToFile = true, FileName = PlotFile,
                },
            });

            // As the studio runs it by name, made without the wizard (WPF), which it does not show here.
            var command = new SmartPlotCommand(null, core.Container.Resolve<IProjectServices>());
            // Run before ExecuteNonInteractive, as when the studio runs the command by name.
            bool cancel = false;
            command.GetUserInput(ref cancel);
            // 58 m needs two 55.4 m sheets across; 150 mm high fits one row of the 400 mm left
            // inside the border.
            command.ExecuteNonInteractive();

            // A3 portrait (297 x 420 mm) less its border leaves 277 mm across: 55.4 m of the drawing a sheet.
            Assert.Equal(new[]
            {
                "paper=A3 landscape=False window=0 0 55.4 30 scale=1:200",
                "paper=A3 landscape=False window=55.4 0 58 30 scale=1:200",
            }, File.ReadAllLines(PlotFile));
        }
    }
}
