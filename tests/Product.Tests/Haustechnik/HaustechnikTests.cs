/*
 * Checks three jobs, each in its own test: a layer mapping table survives a save and load through
 * a file, a drawing export renames a mapped layer and recolours figures nested in a block, and a
 * floor generator adds numbered floor entities in one undo step. xUnit builds a fresh instance per
 * test, so each test gets its own temporary folder, which the constructor creates and Dispose
 * removes with its contents.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using VectorDraw.Professional.Components;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using Xunit;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine.ServiceLocator;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.LayerModel.Data;
using ZalroZo.Haustechnik.Services;
using ZalroZo.Haustechnik.ServiceLocator;
using ZalroZo.Haustechnik.ViewModels;

namespace Product.Tests.Haustechnik
{
    /// <summary>
    /// The jobs of the base Haustechnik plug-in (019) that run without WPF: layer-mapping tables, the drawing export
    /// with its mapping (over the VectorDraw stand-in) and the floor generator.
    /// </summary>
    public class HaustechnikTests : IDisposable
    {
        /// <summary>
        /// A GUID in the "N" format (32 hex digits, no hyphens) makes the folder name unique, so
        /// tests running at the same time never share files.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "Haustechnik" + Guid.NewGuid().ToString("N"));

        public HaustechnikTests()
        {
            Directory.CreateDirectory(_directory);
        }

        public void Dispose()
        {
            // Recursive, because the tests leave saved mapping files and drawings in the folder.
            Directory.Delete(_directory, true);
        }

        [Fact]
        public void ALayerMappingTableIsReadBackWithItsColourLineTypeAndLineWeight()
        {
            var mappings = new LayerMappings();
            mappings.LayerMapping.Add(new LayerMapping
            {
                DenCadLayerId = "DEN_TW",
                UserDefinedLayerId = "Trinkwasser",
                UserSelectedColorId = "#FF0000FF",
                UserSelectedLineTypeId = LineType.DASHED,
                UserSelectedLineWeightId = LineWeight.LW_50,
            });
            string file = Path.Combine(_directory, "Kunde" + LayerManagerMappingTable.LayerMappingFileExtension);

            mappings.SaveToFile(file);
            LayerMapping mapping = LayerMappings.LoadFromFile(file).LayerMapping.Single();

            // Comparing two arrays puts all five fields into one assertion, and a failure shows
            // the expected and actual values side by side.
            Assert.Equal(new object[] { "DEN_TW", "Trinkwasser", "#FF0000FF", LineType.DASHED, LineWeight.LW_50 },
                new object[] { mapping.DenCadLayerId, mapping.UserDefinedLayerId, mapping.UserSelectedColorId, mapping.UserSelectedLineTypeId, mapping.UserSelectedLineWeightId });
        }

        [Fact]
        public void TheExportRenamesAMappedLayerAndRecoloursAFigureInsideABlock()
        {
            var drawing = new vdDocumentComponent();
            var layer = new vdLayer("DEN_TW");
            drawing.Layers.AddItem(layer);
            var block = new vdBlock("VENTIL");
            // The text inside the block is red (0xFF0000) and the insert that places the block is
            // blue (0x0000FF); both sit on the layer that the export maps.
            block.Entities.AddItem(new vdText { TextString = "V", Layer = layer, Color = 0xFF0000 });
            drawing.Blocks.AddItem(block);
            drawing.Model.Entities.AddItem(new vdInsert { Block = block, Layer = layer, Color = 0x0000FF });
            string input = Path.Combine(_directory, "Grundriss.dwg");
            // Saved as an R15 DWG, the release that the version string "AC1015" passed to the
            // export also names.
            drawing.SaveAs(input, VectorDraw.Professional.Constants.enumDrawingType.vdDrawingDwg,
                VectorDraw.Professional.vdPrimaries.vdConstants.vdWriteDrawingTypes.VectorDrawR15Dwg);
            var mappings = new LayerMappings();
            mappings.LayerMapping.Add(new LayerMapping { DenCadLayerId = "DEN_TW", UserDefinedLayerId = "Trinkwasser" });
            var table = new LayerManagerMappingTable { MappingName = "Kunde", Mappings = mappings };
            // Maps ARGB red to ARGB green; blue has no entry, so the insert's colour is expected
            // to pass through unchanged.
            table.Colors.Add("#FFFF0000", "#FF00FF00");
            string output = Path.Combine(_directory, "Export.dwg");

            new DrawingConverterService().ExportDrawing(input, output, table, "AC1015 - AutoCAD 2000 Release / 15", true, true, false, false, true);

            var exported = new vdDocumentComponent();
            exported.Open(output);
            Assert.Contains("Trinkwasser", exported.Layers.Select(l => l.Name));
            // The old name must be gone, so the export renames the layer instead of adding a
            // second one.
            Assert.DoesNotContain("DEN_TW", exported.Layers.Select(l => l.Name));
            // Single also checks that the block still holds exactly one figure after the export.
            vdFigure text = exported.Blocks.FindName("VENTIL").Entities.Single();
            Assert.Equal(0x00FF00, (int)text.Color);
            Assert.Equal("Trinkwasser", text.Layer.Name);
            Assert.Equal(0x0000FF, (int)exported.Model.Entities.Single().Color);
        }

        /// <summary>
        /// From -1 to 2 gives four floors (-1, 0, 1, 2); from 1 to 1 gives one. The serial numbers
        /// run from 1 up to that count whatever the lowest floor number is.
        /// </summary>
        [Theory]
        [InlineData(-1, 2, 4)]
        [InlineData(1, 1, 1)]
        public void TheFloorGeneratorAddsAFloorForEachNumberInOneUndoStep(int lowest, int highest, int floors)
        {
            var drawing = new CadDocument { Name = "Schnitt" };
            var viewModel = new EtagenGeneratorViewModel
            {
                DrawingContext = drawing,
                EtagenEntities = new ObservableCollection<EtagenEntity>(),
                UntersteEtagenNummer = lowest,
                ObersteEtagenNummer = highest,
                EtagenHöhe = 3.0,
                DeckenStärke = 0.3,
                GebäudeBreite = 20.0,
            };

            viewModel.GeneriereEtagenListe();

            EtagenEntity[] etagen = ServiceLocatorEngine.Instance.GetService<CadEntityManager>(drawing).GetEntities<EtagenEntity>().ToArray();
            Assert.Equal(Enumerable.Range(1, floors), etagen.Select(etage => etage.SerielleNummer));
            Assert.All(etagen, etage => Assert.Equal(System.Drawing.Color.Red, etage.Farbe));
            Assert.All(etagen, etage => Assert.Equal(20.0, etage.Gebaeudebreite));
            // All generated floors must share one undo step, not take one each.
            Assert.Equal(1, ServiceLocatorEngine.Instance.GetService<CadCommandManager>(drawing).UndoSteps);
            // No job may still be running once generation returns.
            Assert.Empty(ServiceLocatorHaustechnik.GetTcjMgr().RunningJobs);
        }
    }
}
