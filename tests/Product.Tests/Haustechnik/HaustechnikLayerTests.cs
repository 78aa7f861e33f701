/*
 * Tests the layers of the Haustechnik plug-in and its drawing frame: the CreateAllStudioLayer
 * command and the mapping between CAD layer IDs and TalrovelLayerId, the layer tree that groups
 * layers per trade, and the frame symbol with its title block. Each instance owns a temporary
 * folder. One test points StudioConfigurationManager at a config file written there. Dispose
 * resets that static setting to null before deleting the folder, so later tests do not read the
 * file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using Xunit;
using ZalroZo;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.Services.CadApi;
using ZalroZo.Engine.Services.Configuration;
using ZalroZo.Haustechnik.Entities.Drawing;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.ViewModels.LayerTree;

namespace Product.Tests.Haustechnik
{
    /// <summary>
    /// The layers of the base Haustechnik plug-in (019: the logical layers of its data file, the layer tree, the
    /// command that creates them in the active drawing) and the drawing frame with its title block.
    /// </summary>
    [Collection("ApplicationCore")]
    public class HaustechnikLayerTests : IDisposable
    {
        /// <summary>
        /// A new GUID in the name gives each test instance its own folder.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "HaustechnikLayer" + Guid.NewGuid().ToString("N"));

        public HaustechnikLayerTests()
        {
            Directory.CreateDirectory(_directory);
        }

        public void Dispose()
        {
            // The setting is static and outlives this instance, so it is reset first.
            StudioConfigurationManager.ApplicationConfigurationFile = null;
            Directory.Delete(_directory, true);
        }

        [Fact]
        public void ACadLayerIdMapsToItsTalrovelIdAndBackAndCreateAllStudioLayerCreatesTheLayersInTheActiveDrawing()
        {
            ApplicationCore core = Studio.StudioPluginFolderTests.StartInStudioFolder();
            var drawing = new CadDocument();
            core.DocumentWorkspace = new CadDocumentWorkspace(new CadApplication { ActiveDocument = drawing });

            Assert.True(core.CommandManager.ExecuteCommand("CreateAllStudioLayer"));

            // The drawing holds exactly the registered logical layers, compared by CAD layer ID in
            // sorted order.
            Assert.Equal(LogicalLayers.Instance.RegisteredLayers.Select(layer => layer.CadLayerID).OrderBy(id => id),
                drawing.Layers.Select(layer => layer.Id).OrderBy(id => id));
            Assert.Equal(67, drawing.Layers.Count());
            Assert.Equal(ZalroZo.Haustechnik.TalrovelLayerId.WW, LogicalLayers.TryCadIdToTalrovelId("TWW"));
            Assert.Equal("TWW", LogicalLayers.Instance[ZalroZo.Haustechnik.TalrovelLayerId.WW].CadLayerID);
            // A name that is no logical layer maps to Unknown instead of throwing.
            Assert.Equal(ZalroZo.Haustechnik.TalrovelLayerId.Unknown, LogicalLayers.TryCadIdToTalrovelId("Grundriss"));
        }

        [Fact]
        public void TheLayerTreeHoldsEachTradesLayersAndTheDrawingsOtherLayersApart()
        {
            var drawing = new CadDocument();
            // TW belongs to a trade; Grundriss belongs to none and is hidden.
            drawing.AddOrGetStudioLayerForLayerName("TW");
            drawing.AddOrGetStudioLayerForLayerName("Grundriss").Visible = false;

            GewerkTreeNode root = new LayerTreeViewModel(drawing).RootNodeGewerke;

            // The trades come in this fixed order, with Extern last, so index 5 is TW and index 6
            // is Extern.
            Assert.Equal(new[] { "ALL", "AW", "HH", "HZ", "NG", "TW", "Extern" }, root.GewerkChildNodes.Select(gewerk => gewerk.Gewerk));
            GewerkTreeNode trinkwasser = root.GewerkChildNodes[5];
            // Eight layers are listed for the trade although only TW was added above.
            Assert.Equal(new[] { "TWOBJ", "TW", "TWW", "TWZ", "TWOBJ_Beschriftung", "TW_Beschriftung", "TWW_Beschriftung", "TWZ_Beschriftung" },
                trinkwasser.LayerChildNodes.Select(layer => layer.DisplayName));
            GewerkTreeNode extern_ = root.GewerkChildNodes[6];
            // The hidden layer Grundriss leaves its group unchecked.
            Assert.Equal(new object[] { "Grundriss", false }, new object[] { extern_.LayerChildNodes.Single().DisplayName, extern_.IsChecked });
            // A trade is checked when all its layers are, undecided when some are; checking it checks all its layers.
            Assert.True(trinkwasser.IsChecked);
            // Index 1 is the layer TW.
            trinkwasser.LayerChildNodes[1].IsChecked = false;
            // Null is the undecided state when only some of the trade's layers are checked.
            Assert.Null(trinkwasser.IsChecked);
            trinkwasser.IsChecked = false;
            Assert.All(trinkwasser.LayerChildNodes, layer => Assert.False(layer.IsChecked));
        }

        [Fact]
        public void TheDrawingFrameIsPlacedWithItsTitleBlockAtTheInnerBottomRightAndTheLogoOfTheConfiguration()
        {
            string configFile = Path.Combine(_directory, "ZalroZo.exe.config");
            // Declares a Logos section whose TextLogo1 attribute the frame's title block shows as
            // text.
            File.WriteAllText(configFile, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><configSections>"
                + "<section name=\"Logos\" type=\"ZalroZo.Haustechnik.Configuration.LogoConfigurationSection, ZalroZo.Haustechnik\" />"
                + "</configSections><Logos TextLogo1=\"Planungsbüro Muster\" /></configuration>");
            StudioConfigurationManager.ApplicationConfigurationFile = configFile;
            var drawing = new CadDocument();
            // Paper of 420 × 297 at a scale of 50.
            var rahmen = new ZeichnungsRahmenSymbol(new Rect(0, 0, 420, 297), 50) { Entity = new ZeichnungsRahmenEntity() };

            Assert.True(rahmen.AddToDrawingInteractive(drawing));

            var frame = Assert.IsType<CadBlockReference>(drawing.ModelSpace.GetGraphicObject(rahmen.Entity.Handle));
            Assert.Equal("Zeichnungsrahmen", frame.LayerID);
            BoundingBox paper = frame.GetBoundingBox();
            // The frame spans the paper times the scale: 420 × 50 = 21000 by 297 × 50 = 14850.
            Assert.Equal(new[] { 0, 0, 21000, 14850.0 }, new[] { paper.Left, paper.Bottom, paper.Right, paper.Top });
            // The title block, 187.5 x 55.25 mm, in the bottom right corner of the inner border (20 mm filing margin, 5 mm).
            CadBlockReference kopf = frame.Block.Entities.OfType<CadBlockReference>().Single();
            BoundingBox kopfBox = kopf.GetBoundingBox();
            // In the frame block's own units: right edge 420 - 5 = 415, bottom 5, left 415 - 187.5
            // = 227.5, top 5 + 55.25 = 60.25.
            Assert.Equal(new[] { 415 - 187.5, 5, 415, 5 + 55.25 }, new[] { kopfBox.Left, kopfBox.Bottom, kopfBox.Right, kopfBox.Top });
            Assert.Equal(new[] { "Firma", "Benennung", "Zeichnungsnummer", "Dateiname", "Datum", "Bearbeiter", "Massstab", "Blatt" },
                kopf.Attributes.Select(attribute => attribute.Tag));
            // The logo text from the config file written above is among the title block's texts.
            Assert.Contains("Planungsbüro Muster", kopf.Block.Entities.OfType<CadText>().Select(text => text.Text));
        }
    }
}
