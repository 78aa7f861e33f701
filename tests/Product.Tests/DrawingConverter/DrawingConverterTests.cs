using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using Unity;
using Xunit;
using ZalroZo;
using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.VectorDrawProvider;
using ZalroZo.Haustechnik;
using ZalroZo.Haustechnik.Contracts;
using ZalroZo.Haustechnik.DbkModel;
using ZalroZo.Haustechnik.DrawingConverter;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.Heizlast.Entities.Heizflaechen;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Parts.PipeParts;
using ZalroZo.Haustechnik.ViewModels;
using ZalroZo.Metadata.Entities;
using ZalroZo.Services;

namespace Product.Tests.DrawingConverter
{
    /// <summary>
    /// The drawing converter (010): a Talrovel drawing (a drawing of the VectorDraw stand-in, written here) converted for
    /// the studio drawing of a Haustechnik with the symbol list and layer mapping of its data folder, the heating-surface
    /// bill of quantities read from its file.
    /// </summary>
    [Collection("ApplicationCore")]
    public class DrawingConverterTests : IDisposable
    {
        /// <summary>
        /// A unique temp folder serves as the data folder and is deleted in Dispose.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "DrawingConverter" + Guid.NewGuid().ToString("N"));

        private readonly CadDocument _studio = new CadDocument { Name = "Grundriss" };

        private readonly HaustechnikToolbarViewModel _haustechnik;

        private readonly vdDocument _talrovel = new vdDocument();

        public DrawingConverterTests()
        {
            // The symbol list refers to the layer mapping file by name.
            Directory.CreateDirectory(Path.Combine(_directory, "Symbollisten", "verfahrenssymbole"));
            File.WriteAllText(Path.Combine(_directory, "Symbollisten", "verfahrenssymbole", "verfahrenssymbole.xml"),
                "<symbols><symbol id=\"Layout\" path=\"Layout\" source=\"Test.layermapping.xml\"/></symbols>");
            // Heating maps to VL, not laid in the ground; drinking water maps to TWOBJ, laid in
            // the ground.
            File.WriteAllText(Path.Combine(_directory, "Test.layermapping.xml"),
                "<layermappings xmlns=\"http://schemas.example/LayerMapping.xsd\">" +
                "<layermapping TalrovelLayer=\"idLayerDBKHeizung\" StudioLayer=\"VL\" Erdreichverlegt=\"false\"/>" +
                "<layermapping TalrovelLayer=\"idLayerDBKTrinkwasser\" StudioLayer=\"TWOBJ\" Erdreichverlegt=\"true\"/>" +
                "</layermappings>");
            // These studio layers must exist before the toolbar is created.
            foreach (string layer in new[] { "GeschossRahmenGsw", HaustechnikToolbarViewModel.idCadLayerBauwerkAllgemeinGrundlagestruktur, HaustechnikToolbarViewModel.idCadLayerBauwerkAllgemeinSymbole })
            {
                _studio.AddOrGetStudioLayerForLayerName(layer);
            }
            // These pens are checked later: 5 becomes the symbols' SubId, and 7 gives −7 for the
            // ground-laid mapping.
            _studio.AddOrGetStudioLayerForLayerName("idCadLayerHeizung").PenColor = 5;
            _studio.AddOrGetStudioLayerForLayerName("idCadLayerTrinkwasser").PenColor = 7;
            // The drawing scale is 1:50.
            _haustechnik = new HaustechnikToolbarViewModel(new Kontext(_studio), null, null)
            {
                DatenOrdner = _directory,
                DrawingScaleNumerator = 1,
                DrawingScaleDenominator = 50,
            };
        }

        public void Dispose()
        {
            Directory.Delete(_directory, true);
        }

        private T Add<T>(T figure, int floor, string layer) where T : vdFigure
        {
            // A layer is reused by name, so every figure on the same name shares one layer.
            figure.Layer = _talrovel.Layers.FindName(layer) ?? new vdLayer(layer);
            if (_talrovel.Layers.FindName(layer) == null)
            {
                _talrovel.Layers.AddItem(figure.Layer);
            }
            // FLOORNR assigns the figure to a floor; the converter makes one floor per number
            // found.
            figure.SetUserData("FLOORNR", floor);
            _talrovel.Model.Entities.AddItem(figure);
            return figure;
        }

        private VectorDrawDocument Convert(string heizflaechenDatei = null)
        {
            var document = new VectorDrawDocument(_talrovel);
            document.Haustechnik = _haustechnik;
            new Converter().ConvertDocument(document, heizflaechenDatei);
            return document;
        }

        [Fact]
        public void BothFloorsAreConvertedTheSymbolsGoOnTheirStudioLayersAndABlockIsScaledOnce()
        {
            var symbols = new[] { Add(new vdPoint(), 0, "idLayerDBKHeizung"), Add(new vdPoint(), 1, "idLayerDBKHeizung") };
            foreach (vdPoint symbol in symbols)
            {
                symbol.ExtendedEntity.ParentsRelationshipType.Id = 1;
            }
            // Conversion removes this text from the drawing.
            Add(new vdText { TextString = "HK 1" }, 1, "idLayerDBKHeizung");
            var ventil = Add(new vdInsert { Block = new vdBlock("Ventil") }, 1, "0");
            // The block is drawn for 1:100.
            ventil.SetUserData(HaustechnikToolbarViewModel.BlockZeichnungsebene, 100);
            var rohr = Add(new vdInsert { Block = new vdBlock("Rohr") }, 0, "0");
            // The reference layer TWOBJ sends the pipe to the drinking-water studio layer.
            rohr.ClientData(MdClientData.mdClientDataReference, new ClientRef { Layer = ZalroZo.Haustechnik.TalrovelLayerId.TWOBJ });

            VectorDrawDocument document = Convert();

            Assert.Equal(new[] { 0, 1 }, document.Geschosse.Select(geschoss => geschoss.Nummer));
            Assert.All(symbols, symbol => Assert.Equal("idCadLayerHeizung", symbol.Layer.Name));
            // The symbols take their SubId from the studio layer's pen, 5.
            Assert.Equal(new[] { 5.0, 5.0 }, symbols.Select(symbol => symbol.SubId));
            Assert.Equal("idCadLayerTrinkwasser", rohr.Layer.Name);
            Assert.Empty(_talrovel.Model.GetEntities<vdText>());
            // Drawn for 1:100 in a drawing at 1:50: scaled by the drawing's factor once (two layer mappings).
            Assert.Equal(new[] { 50.0, 50.0, 50.0 }, new[] { ventil.Xscale, ventil.Yscale, ventil.Zscale });
        }

        [Fact]
        public void TheShippedLayerMappingPutsTheHeatingOf2DDrawingsOnAStudioLayerPerPen()
        {
            // A fresh toolbar's data folder, the shipped one, replaces the test folder.
            _haustechnik.DatenOrdner = new HaustechnikToolbarViewModel(null, null, null).DatenOrdner;
            // SubId 3 selects the studio layer with pen 3.
            _studio.AddOrGetStudioLayerForLayerName("idCadLayerHeizung2D_3").PenColor = 3;
            var vorlauf = Add(new vdPoint { SubId = 3 }, 0, "idLayerDBKHeizung2D");
            vorlauf.ExtendedEntity.ParentsRelationshipType.Id = 1;

            Convert();

            Assert.Equal("idCadLayerHeizung2D_3", vorlauf.Layer.Name);
        }

        [Fact]
        public void AMappingLaidInTheGroundLeavesThePenOfTheSharedStudioLayer()
        {
            var block = new vdBlock("Leitung");
            block.Entities.AddItem(new vdPoint());
            var leitung = Add(new vdInsert { Block = block }, 0, "0");
            leitung.SetUserData(HaustechnikToolbarViewModel.BlockZeichnungsebene, 100);
            leitung.ClientData(MdClientData.mdClientDataReference, new ClientRef { Layer = ZalroZo.Haustechnik.TalrovelLayerId.TWOBJ });

            Convert();

            // The shared studio layer keeps pen 7; the ground-laid element shows −7 instead.
            Assert.Equal(7, _studio.GetLayer("idCadLayerTrinkwasser").PenColor);
            // The block's element goes onto the studio layer of the mapping, with the pen of one laid in the ground.
            var element = (vdPoint)block.Entities[0];
            Assert.Equal(new object[] { "idCadLayerTrinkwasser", -7 }, new object[] { element.Layer.Name, element.Layer.PenColor });
        }

        [Fact]
        public void ImportingAFileThatIsNoDrawingEndsAsCancelled()
        {
            string datei = Path.Combine(_directory, "Plan.dwg");
            // A few bytes under a .dwg name, which the import cannot open as a drawing.
            File.WriteAllBytes(datei, new byte[] { 0x41, 0x43, 0x31, 0x30, 0x31, 0x38, 0 });
            ApplicationCore core = Studio.StudioPluginFolderTests.StartInStudioFolder();
            // The studio's main window registers its progress indicator.
            core.Container.RegisterInstance<Talrovel.Services.UserInterface.IProgressIndicator>(new Product.Fortschritt());
            // The open dialog answers with this file.
            core.Container.RegisterInstance<IProjectServices>(new Dateiauswahl(datei));

            // ExecuteCommand returns false because the import ends as cancelled.
            Assert.False(core.CommandManager.ExecuteCommand("ImportTalrovelProject"));
        }

        /// <summary>
        /// The project services of a user who chooses the given file in the open dialog.
        /// </summary>
        private class Dateiauswahl : ProjectServices, IProjectServices
        {
            private readonly string _datei;

            public Dateiauswahl(string datei) : base(null)
            {
                _datei = datei;
            }

            /// <summary>
            /// Answers the open dialog without showing it, as if the user confirmed the file.
            /// </summary>
            bool IProjectServices.DlgOpenMultipleDocuments(string title, int filterIndex, out string[] fileNames, out int selectedFilterIndex)
            {
                fileNames = new[] { _datei };
                selectedFilterIndex = filterIndex;
                return true;
            }
        }

        [Fact]
        public void AHeatingSurfaceOnAFloorFrameTakesItsDataFromTheHeatingSurfaceFile()
        {
            string datei = Path.Combine(_directory, "Heizflaechen.xml");
            // The entry's symbol matches the surface's SymbolBase. Its two manifold supplies
            // become two constructive elements.
            File.WriteAllText(datei,
                "<surfaces xmlns=\"http://schemas.example/hsi\">" +
                "<boqitem building=\"1\" floor=\"0\" room=\"1\" index=\"1\"><dn>15</dn><da>16</da><pipekind>10</pipekind><construction>2</construction>" +
                "<article><symbol>951424</symbol><subid>3</subid><manifoldsupply><supply dn=\"15\" da=\"16\"/><supply dn=\"15\" da=\"16\"/></manifoldsupply><count>1</count></article>" +
                "</boqitem></surfaces>");
            _haustechnik.VerfahrenssymboleDrawingSubType1 = HaustechnikToolbarViewModel.Verfahrenssymboletyp1_DawingType;
            var rahmen = Add(new vdInsert { Block = new vdBlock("850111") { Layer = new vdLayer("3") { PenColor = 3 } } }, 0, "GeschossRahmenGsw");
            // z becomes 0.5 m plus the 600 mm height, 1.1 m.
            rahmen.InsertionPoint.SetPosition(2.0, 1.0, 0.5);
            var heizkoerper = new HeizflaechenBasisEntity { SymbolBase = 951424, Height = 600 };
            rahmen.ExtendedEntity.Parent = heizkoerper;

            Convert(datei);

            // Da 16, pipe kind and construction 2 come from the file.
            Assert.Equal(new object[] { 16.0, PipeKinds.sdrVpvpL, 2 }, new object[] { heizkoerper.Da, heizkoerper.PipeKind, (int)heizkoerper.Construction });
            Assert.Same(rahmen, heizkoerper.BlockLayout);
            // z is rounded because the sum is not exact in floating point.
            Assert.Equal(new[] { 2.0, 1.0, 1.1 }, new[] { heizkoerper.Position.x, heizkoerper.Position.y, Math.Round(heizkoerper.Position.z, 9) });
            Assert.Equal(2, heizkoerper.ConstructiveElementsLayout.Count());
        }

        [Fact]
        public void APipeOfTheDrawingGetsAPipeSegmentWithItsSectionDataWhichIsWrittenBackUnderTheStudiosKeys()
        {
            var rohr = Add(new vdPoint(), 1, "idLayerDBKHeizung");
            // The class ID is lower case with a trailing space; it is written back trimmed and
            // upper-cased.
            rohr.SetUserData(ConverterExtensions.ClassId_Key, "rohr ");
            rohr.SetUserData(ConverterExtensions.Length_Key, 2.5);
            rohr.SetUserData(ConverterExtensions.StrangNr_Key, "S1");
            var converter = new Converter();
            var document = new VectorDrawDocument(_talrovel);
            document.Haustechnik = _haustechnik;
            converter.ConvertDocument(document);

            // Pipes are generated after the document is converted, then their model entities.
            converter.ConvertGeneratePipes();
            converter.ConvertGeneratePipeModelEntities();

            var segment = Assert.IsType<RohrsegmentEntity>(rohr.ExtendedEntity.Parent);
            Assert.Equal(new object[] { "ROHR", 1, 2.5, "S1" }, new object[] { segment.Class, segment.FloorNr, segment.Length, segment.Strangnr });
            Assert.Equal("ROHR", rohr.GetValue(ConverterExtensions.ClassId_Key));
            // The diameter is written back under the studio's key.
            Assert.True(rohr.ValueExists("DIAMETER"));
        }

        /// <summary>
        /// The context of the Haustechnik with the studio drawing (the only member the toolbar takes from it; no services).
        /// </summary>
        private class Kontext : IHaustechnikContext
        {
            /// <summary>
            /// Only ActiveDocument is set; every other member returns null or a default.
            /// </summary>
            public Kontext(CadDocument activeDocument)
            {
                ActiveDocument = activeDocument;
            }

            public CadDocument ActiveDocument { get; private set; }

            public GewerkViewModel AktivesGewerk { get { return null; } }

            public HaustechnikToolbarViewModel HaustechnikToolbarViewModel { get { return null; } }

            public event PropertyChangedEventHandler PropertyChanged;

            public CadWorkarea CadWorkarea { get { return null; } }

            public int ModuleId { get { return 0; } }

            public IHaustechnikService HaustechnikService { get { return null; } }

            public ICadGraphicService CadGraphicService { get { return null; } }

            public ICadModelController CadModelController { get { return null; } }

            public LayerManager LayerManager { get { return null; } }

            public TrassenLayoutEditorViewModel TrassenLayoutEditorViewModel { get; set; }

            public LogicalLayers GetLogicalLayers()
            {
                return null;
            }

            public T GetRequiredService<T>()
            {
                return default(T);
            }
        }
    }
}
