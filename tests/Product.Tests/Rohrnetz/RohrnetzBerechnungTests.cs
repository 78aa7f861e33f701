using System.Linq;
using Product.Tests.Product;
using Talrovel.Interface.DPNI;
using Talrovel.Services.UserInterface;
using Teigha.Geometry;
using Unity;
using Xunit;
using ZalroZo;
using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.Services.CadApi;
using ZalroZo.Engine.ServiceLocator;
using ZalroZo.Engine.Services.MessageLogger;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Contracts;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.Haustechnik.Rohrnetz;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.GewerkModel;
using static Product.Tests.Studio.StudioPluginFolderTests;

namespace Product.Tests.Rohrnetz
{
    /// <summary>
    /// The pipe-network calculation of the drinking-water trade, its commands run by name as the studio runs them on the
    /// active drawing (a CadApi drawing in memory): the drawn network captured into the pipe data of the calculation (the
    /// Talrovel program's stand-in, which calculates nothing), its unused objects reported, the pipe data written back.
    /// </summary>
    [Collection("ApplicationCore")]
    public class RohrnetzBerechnungTests
    {
        /// <summary>
        /// The class belongs to the "ApplicationCore" collection, so xUnit runs it one test at a
        /// time with the other classes sharing that core.
        /// </summary>
        private readonly ApplicationCore _core = StartInStudioFolder();
        private readonly CadDocument _drawing = new CadDocument();
        private readonly TrinkwasserGewerkViewModel _trinkwasser;

        public RohrnetzBerechnungTests()
        {
            // The commands work on the active document, so the drawing must be active before the
            // trade is resolved and initialised.
            _core.DocumentWorkspace = new CadDocumentWorkspace(new CadApplication { ActiveDocument = _drawing });
            _core.Container.RegisterInstance<IProgressIndicator>(new Fortschritt());
            // The active trade (the first of the toolbar), set up for the opened drawing.
            _trinkwasser = (TrinkwasserGewerkViewModel)_core.Container.Resolve<IHaustechnikContext>().AktivesGewerk;
            _trinkwasser.Initialize(_drawing);
            // Two floors of 3 each. Their drawn y ranges decide which floor an object lies on and
            // the z it gets in the pipe data.
            foreach (EtagenEntity etage in new[] { new EtagenEntity(0, 0.0, 3.0), new EtagenEntity(1, 3.0, 3.0) })
            {
                etage.Gebaeudebreite = 20.0;
                ServiceLocatorEngine.Instance.GetService<CadEntityManager>(_drawing).AddEntity(etage);
            }
        }

        private IDPNIPipeData PipeData
        {
            get { return _trinkwasser.Dpni.PipeData; }
        }

        /// <summary>
        /// A component (an empty block) with a connection at the offset from its insertion point.
        /// </summary>
        private T AddBauteil<T>(string layer, Point3d position, Vector3d anschluss) where T : RohrnetzEntity, new()
        {
            var bauteil = new T { LayerID = layer, CadDocument = _drawing };
            // The metadata ties the block reference to the entity, so the scan finds the entity
            // through the drawing object.
            bauteil.Handle = _drawing.ModelSpace.AddGraphicObject(new CadBlockReference(new CadBlock(), position) { LayerID = layer, AssignedEntityMetadataProvider = new EntityMetadata(bauteil) });
            // A zero offset puts the connection at the insertion point, as for the riser symbols
            // below.
            bauteil.Connections = new[] { new CadEntityConnection { VerbindungsPunkt = position + anschluss } };
            return bauteil;
        }

        private RohrsegmentEntity AddRohr(double x1, double y1, double x2, double y2)
        {
            var line = new CadLine("TW", new Point3d(x1, y1, 0), new Point3d(x2, y2, 0));
            _drawing.ModelSpace.AddGraphicObject(line);
            // Lines on "TW" become pipe entities, which the cast relies on.
            return (RohrsegmentEntity)StudioCadUtilities.CreateEntityFromCad(line);
        }

        private static Point3d[] Punkte(GraphicObject graphicObject)
        {
            // Only the first representation's connections are read.
            return graphicObject.Representations[0].Connections.Select(c => new Point3d(c.Position.X, c.Position.Y, c.Position.Z)).ToArray();
        }

        [Fact]
        public void ScanPipeNetworkCapturesPipesAConsumerAndARiserOverTwoFloorsWithTheirLengthsAndConnections()
        {
            foreach (Point3d position in new[] { new Point3d(5, 1.5, 0), new Point3d(5, 4.5, 0) })
            {
                // The same StrangId on both floors makes the two symbols one riser.
                AddBauteil<StrangEntity>("TW", position, new Vector3d()).StrangId = "S1";
            }
            // The connection lies 0.2 below the insertion point, at (2,4.5), where the upper line
            // ends.
            RohrnetzEntity verbraucher = AddBauteil<RohrnetzEntity>("TWOBJ", new Point3d(2, 4.7, 0), new Vector3d(0, -0.2, 0));
            // Drawn lines; the section data of the lower pipe give its length.
            AddRohr(1, 1.5, 5, 1.5).Teilstreckendaten = new TeilstreckenInfo { UebernehmeTeilstreckenDaten = true, LaengeInMetern = 7 };
            // A bare line with no entity created is still captured.
            _drawing.ModelSpace.AddGraphicObject(new CadLine("TW", new Point3d(5, 4.5, 0), new Point3d(2, 4.5, 0)));

            Assert.True(_core.CommandManager.ExecuteCommand("ScanPipeNetwork"));

            GraphicObject[] rohre = PipeData.GraphicObjects.Where(o => o.Class == DPNIClassificator.Rohr).ToArray();
            Assert.Equal(new[] { "3", "3", "7" }, rohre.Select(rohr => rohr.Values["Laenge"]).OrderBy(laenge => laenge));
            // The riser from floor to floor (the Y axis of the pipe data points down); the consumer at the height of the
            // upper floor, its connection at the end of its pipe.
            Assert.Contains(rohre, rohr => Punkte(rohr).SequenceEqual(new[] { new Point3d(5, -1.5, 0), new Point3d(5, -1.5, 3) }));
            Point3d anschluss = Assert.Single(Punkte(PipeData.GraphicObjects.Single(o => o.ID == verbraucher.ID)));
            // Worked example: drawn (2,4.5) lies on floor 1, which starts at y 3. That gives y =
            // -(4.5 - 3) = -1.5 and z = 3.
            Assert.True(new Point3d(2, -1.5, 3).IsEqualTo(anschluss), anschluss.ToString());
            Assert.Contains(rohre, rohr => Punkte(rohr).Last().IsEqualTo(anschluss));
        }

        [Fact]
        public void ScanPipeNetworkPlacesAComponentWithASymbolAtItsInsertionPoint()
        {
            RohrnetzEntity zapfstelle = AddBauteil<RohrnetzEntity>("TWOBJ", new Point3d(2, 1.7, 0), new Vector3d(0, -0.2, 0));
            zapfstelle.SymbolId = "001-1";

            Assert.True(_core.CommandManager.ExecuteCommand("ScanPipeNetwork"));

            SymbolBounds bounds = PipeData.GraphicObjects.Single(o => o.ID == zapfstelle.ID).SymbolBounds;
            // The offset is the insertion point (2,1.7) with y negated, not the connection at
            // (2,1.5).
            Assert.True(new Point3d(2, -1.7, 0).IsEqualTo(new Point3d(bounds.OffsetX, bounds.OffsetY, 0)), bounds.OffsetX + "," + bounds.OffsetY);
        }

        [Fact]
        public void APipeConnectedToNothingIsReportedAsUnused()
        {
            AddRohr(1, 1, 5, 1);
            // Its connection at (5,1) meets the first pipe's end, so that pipe counts as used even
            // though its other end is open.
            AddBauteil<RohrnetzEntity>("TWOBJ", new Point3d(5, 1.2, 0), new Vector3d(0, -0.2, 0));
            RohrsegmentEntity allein = AddRohr(10, 1, 12, 1);

            Assert.True(_core.CommandManager.ExecuteCommand("QuickScanPipeNetwork"));

            // Exactly one message: only the pipe touching nothing is reported.
            Message meldung = Assert.Single(_trinkwasser.MessageLogger.Messages);
            Assert.Contains(allein.ID, meldung.Text);
        }

        [Fact]
        public void CalculatePipeNetworkPutsTheCalculatedValuesOnTheEntitiesAndAsTextsInTheDrawing()
        {
            RohrsegmentEntity rohr = AddRohr(1, 1, 5, 1);
            Assert.True(_core.CommandManager.ExecuteCommand("QuickScanPipeNetwork"));
            // The calculation program's result.
            PipeData.GraphicObjects.Single(o => o.ID == rohr.ID).Values["DN"] = "20";

            Assert.True(_core.CommandManager.ExecuteCommand("CalculatePipeNetwork"));

            // The DN written into the pipe data becomes the pipe entity's nominal size.
            Assert.Equal(20, rohr.NennweiteEntity.Size);
            CadText text = Assert.Single(_drawing.ModelSpace.GetGraphicObjects().OfType<CadText>());
            // The text stands at the pipe's midpoint, ((1+5)/2, 1). Its length is 5 - 1 = 4.
            Assert.Equal(new Point3d(3, 1, 0), text.BasePoint);
            Assert.Equal("Laenge 4 DN 20", text.Text);
        }
    }
}
