/*
 * Runs the pipe-network drawing commands by name through the command manager on an in-memory
 * drawing that is set as the workspace's active document. Points the user would pick are queued on
 * the drawing editor's PickedPoints before a command runs, and the command takes them in queue
 * order. Objects the command works on are chosen with SelectMarker. The resulting CAD objects are
 * read back from the model space and turned into entities with GetConvertedEntity. AddSymbol and
 * ValidateDrawing combine the steps that several tests share.
 */
using System.Linq;
using Product.Tests.Product;
using Talrovel.Services.Persistence;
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
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.Haustechnik.Contracts;
using ZalroZo.Haustechnik.Rohrnetz;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Services.BauteilAnbindung;
using ZalroZo.Haustechnik.Rohrnetz.Symbols;
using ZalroZo.Haustechnik.ViewModels;
using static Product.Tests.Studio.StudioPluginFolderTests;

namespace Product.Tests.Rohrnetz
{
    /// <summary>
    /// The drawing commands of the pipe-network plug-in (030), run by name as the studio runs them on the active drawing
    /// (a CadApi drawing in memory, whose editor gives the points the user picks): a symbol inserted from the symbol
    /// library, a pipe route, components connected to a pipe, the riser symbols of one riser on the floors.
    /// </summary>
    [Collection("ApplicationCore")]
    public class RohrnetzCommandTests
    {
        /// <summary>
        /// The core comes from StartInStudioFolder. The ApplicationCore collection keeps the tests
        /// that use it from running in parallel.
        /// </summary>
        private readonly ApplicationCore _core = StartInStudioFolder();
        private readonly CadDocument _drawing = new CadDocument();

        public RohrnetzCommandTests()
        {
            // Commands act on the workspace's active document, so the drawing has to be active
            // before any command runs.
            _core.DocumentWorkspace = new CadDocumentWorkspace(new CadApplication { ActiveDocument = _drawing });
            // The studio's main window registers its progress indicator.
            _core.Container.RegisterInstance<IProgressIndicator>(new Fortschritt());
        }

        /// <summary>
        /// The user picks the symbol in the library and its insertion point in the drawing.
        /// </summary>
        private RohrnetzEntity AddSymbol(string symbolId, Point3d position)
        {
            // Choosing the symbol in the library view model is what tells AddObject which block to
            // insert.
            _core.Container.Resolve<SymbolLibraryViewModel>().InsertSymbol(SymbolLibrary.Instance.GetSymbol(symbolId));
            _drawing.Editor.PickedPoints.Enqueue(position);
            Assert.True(_core.CommandManager.ExecuteCommand("AddObject"));
            // AddObject adds a block reference. The last one in the model space is the one just
            // inserted.
            return (RohrnetzEntity)_drawing.ModelSpace.GetGraphicObjects().OfType<CadBlockReference>().Last().GetConvertedEntity();
        }

        [Fact]
        public void ASymbolAddedFromTheLibraryStandsInTheDrawingWithItsConnectionPoints()
        {
            RohrnetzEntity zapfstelle = AddSymbol("001-1", new Point3d(2, 3, 0));

            Assert.Equal("TWOBJ", zapfstelle.UnderlyingCadObject.LayerID);
            CadEntityConnection anschluss = Assert.Single(zapfstelle.Connections);
            // The 001-1 symbol's connection lies 0.2 below its insertion point: (2, 3) gives (2,
            // 2.8).
            Assert.True(new Point3d(2, 2.8, 0).IsEqualTo(anschluss.VerbindungsPunkt), anschluss.VerbindungsPunkt.ToString());
            Assert.Equal(RohrnetzMedium.Trinkwasser, anschluss.RohrnetzMedium);
        }

        [Fact]
        public void CreateTraceDrawsALineOfEachLayerOfTheRouteLayoutAlongThePickedPoints()
        {
            var layout = new TrassenLayout();
            // The route layout holds TW and TWW. CreateTrace draws one polyline of lines per
            // layer.
            layout.Layers.Add(LogicalLayers.Instance.TryGetLogicalLayerByCadLayerId("TW"));
            layout.Layers.Add(LogicalLayers.Instance.TryGetLogicalLayerByCadLayerId("TWW"));
            _core.Container.Resolve<IHaustechnikContext>().TrassenLayoutEditorViewModel = new TrassenLayoutEditorViewModel { TrassenLayout = layout };
            // Three picked points give two segments per layer, so four lines in all.
            foreach (Point3d point in new[] { new Point3d(0, 0, 0), new Point3d(10, 0, 0), new Point3d(10, 5, 0) })
            {
                _drawing.Editor.PickedPoints.Enqueue(point);
            }

            Assert.True(_core.CommandManager.ExecuteCommand("CreateTrace"));

            CadLine[] lines = _drawing.ModelSpace.GetGraphicObjects().OfType<CadLine>().ToArray();
            Assert.All(lines, line => Assert.IsType<RohrsegmentEntity>(line.GetConvertedEntity()));
            // TW follows the picked points exactly. TWW is offset by 0.1 toward the inside of the
            // bend, which moves its corner from (10,0) to (9.9,0.1) while its last point stays at
            // y = 5.
            Assert.Equal(new[] { "TW: (0,0,0)-(10,0,0)", "TW: (10,0,0)-(10,5,0)", "TWW: (0,0.1,0)-(9.9,0.1,0)", "TWW: (9.9,0.1,0)-(9.9,5,0)" },
                lines.Select(line => string.Format("{0}: {1}-{2}", line.LayerID, Round(line.StartPoint), Round(line.EndPoint))));
        }

        [Fact]
        public void TheRiserSymbolsOfOneRiserOnTwoFloorsAreLinked()
        {
            CadEntityManager entities = ServiceLocatorEngine.Instance.GetService<CadEntityManager>(_drawing);
            // Floors of height 3 at levels 0, 3 and 6. The symbols at y 1.5 and 4.5 fall in floors
            // 0 and 1, and floor 2 has none.
            EtagenEntity[] etagen = { new EtagenEntity(0, 0.0, 3.0), new EtagenEntity(1, 3.0, 3.0), new EtagenEntity(2, 6.0, 3.0) };
            foreach (EtagenEntity etage in etagen)
            {
                etage.Gebaeudebreite = 20.0;
                entities.AddEntity(etage);
            }
            var unten = (StrangEntity)AddSymbol("001-2", new Point3d(5, 1.5, 0));
            var oben = (StrangEntity)AddSymbol("001-2", new Point3d(5, 4.5, 0));
            // The same StrangId is what makes the two symbols one riser.
            unten.StrangId = oben.StrangId = "S1";

            // Focusing one symbol of the riser draws a single line between the insertion points of
            // the riser's symbols.
            unten.OnGotFocus();

            CadLine verbindung = Assert.Single(_drawing.ModelSpace.GetGraphicObjects().OfType<CadLine>());
            Assert.Equal(new[] { new Point3d(5, 1.5, 0), new Point3d(5, 4.5, 0) }, new[] { verbindung.StartPoint, verbindung.EndPoint });
            // Floor 2 is reported as the only floor without a riser symbol.
            Assert.Same(etagen[2], Assert.Single(unten.GetEtagenOhneVerbundenesStrangsymbol()));
        }

        /// <summary>
        /// The active trade (TW), set up for the drawing as the toolbar does, validates it; the texts of the message log.
        /// </summary>
        private string[] ValidateDrawing()
        {
            // The trade is initialized for this drawing before ValidateDrawing runs.
            _core.Container.Resolve<IHaustechnikContext>().AktivesGewerk.Initialize(_drawing);
            Assert.True(_core.CommandManager.ExecuteCommand("ValidateDrawing"));
            return _core.Container.Resolve<IMessageLoggerService>().Messages.Select(message => message.Text).ToArray();
        }

        [Fact]
        public void ValidateDrawingReportsAFloorWithTwoRiserSymbolsOfOneRiser()
        {
            CadEntityManager entities = ServiceLocatorEngine.Instance.GetService<CadEntityManager>(_drawing);
            foreach (EtagenEntity etage in new[] { new EtagenEntity(0, 0.0, 3.0), new EtagenEntity(1, 3.0, 3.0) })
            {
                etage.Gebaeudebreite = 20.0;
                entities.AddEntity(etage);
            }
            // Two of the three S1 symbols lie at y 4.5, which is floor 1. That produces the
            // "mehrere Strangsymbole" message.
            foreach (Point3d position in new[] { new Point3d(5, 1.5, 0), new Point3d(5, 4.5, 0), new Point3d(6, 4.5, 0) })
            {
                ((StrangEntity)AddSymbol("001-2", position)).StrangId = "S1";
            }

            string[] messages = ValidateDrawing();

            Assert.Equal("Der Strang S1 hat in der Etage 1 mehrere Strangsymbole.", Assert.Single(messages, text => text.Contains("mehrere Strangsymbole")));
            // No pipe is drawn, so each of the three riser symbols gets its own not-connected
            // message.
            Assert.Equal(3, messages.Count(text => text == "Das Strangsymbol S1 ist nicht an das Rohrnetz angeschlossen."));
        }

        private static Point3d Round(Point3d point)
        {
            // Rounds to 9 decimals so that floating noise from offsets and projections does not
            // break comparisons of exact coordinates.
            return new Point3d(System.Math.Round(point.X, 9), System.Math.Round(point.Y, 9), System.Math.Round(point.Z, 9));
        }

        [Fact]
        public void ConnectObjectConnectsTheSelectedComponentsToThePipeWithTheChosenStrategy()
        {
            var pipe = new CadLine("TW", new Point3d(0, 0, 0), new Point3d(10, 0, 0));
            CadHandle pipeHandle = _drawing.ModelSpace.AddGraphicObject(pipe);
            // Turns the drawn line into a pipe entity, without which ConnectObject would not treat
            // it as a pipe.
            StudioCadUtilities.CreateEntityFromCad(pipe);
            RohrnetzEntity[] zapfstellen = { AddSymbol("001-1", new Point3d(2, 1, 0)), AddSymbol("001-1", new Point3d(6, 1, 0)) };
            // The selection holds both components and the pipe. The command connects the selected
            // components to the selected pipe.
            _drawing.SelectMarker(zapfstellen.Select(zapfstelle => new ObjectLink(zapfstelle.CadObjectId)).Concat(new[] { new ObjectLink(pipeHandle.Value) }));
            BauteilAnbindungsOptionen optionen = _core.Container.Resolve<IUserRepository>().GetObject<BauteilAnbindungsOptionen>();

            // "Nicht anbinden"
            optionen.SelectedIndexTW = 3;
            // With this option the command still succeeds but adds no line, so the pipe remains
            // the only line.
            Assert.True(_core.CommandManager.ExecuteCommand("ConnectObject"));
            Assert.Same(pipe, Assert.Single(_drawing.ModelSpace.GetGraphicObjects().OfType<CadLine>()));

            // "Mit Stichleitung": a spur from each component's connection to the pipe.
            optionen.SelectedIndexTW = 0;
            Assert.True(_core.CommandManager.ExecuteCommand("ConnectObject"));
            // Each spur runs from the component's connection, 0.2 below its insertion point (y 1
            // gives 0.8), straight down to its foot on the pipe at y = 0.
            Assert.Equal(new[] { "(0,0,0)-(10,0,0)", "(2,0.8,0)-(2,0,0)", "(6,0.8,0)-(6,0,0)" },
                _drawing.ModelSpace.GetGraphicObjects().OfType<CadLine>().Select(line => Round(line.StartPoint) + "-" + Round(line.EndPoint)));
            // Connecting also fills the pipe-network link on each component's single connection.
            Assert.All(zapfstellen, zapfstelle => Assert.NotNull(zapfstelle.Connections.Single().RohrnetzConnection));
        }
    }
}
