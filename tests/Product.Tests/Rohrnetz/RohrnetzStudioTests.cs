/*
 * Opens the single drawing EG.dwg of a project through the studio's project path and runs the
 * pipe-network commands on it by name. Picked points are queued on the drawing's editor before a
 * command runs, and the objects a command works on are selected by handle. The checks read the
 * drawing's lines, texts and blocks and the message logger's texts. The constructor opens the
 * drawing as the project explorer does, and Dispose closes the active project, so each test starts
 * on a freshly opened drawing.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Talrovel.Services.Persistence;
using Talrovel.Symbols;
using Teigha.Geometry;
using Unity;
using Xunit;
using ZalroZo;
using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.DwgDocumentProvider;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.DocumentModel;
using ZalroZo.Engine.ServiceLocator;
using ZalroZo.Engine.Services.MessageLogger;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Beschriftung.Entities;
using ZalroZo.Haustechnik.Contracts;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.Rohrnetz;
using ZalroZo.Haustechnik.Rohrnetz.Commands;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Symbols;
using ZalroZo.Haustechnik.ViewModels;
using ZalroZo.UI.WPF.Views.Container;
using Product.Tests.Studio;

namespace Product.Tests.Rohrnetz
{
    /// <summary>
    /// The pipe-network plug-in's (030) commands run by name on a drawing opened in the studio as the project explorer
    /// opens it (the trades given the drawing by the Haustechnik toolbar): the user's picked points are those given to
    /// the drawing's editor, the objects he picks those selected.
    /// </summary>
    [Collection("ApplicationCore")]
    public class RohrnetzStudioTests : IDisposable
    {
        /// <summary>
        /// Filled through the out parameter of StartWithProjectOfDrawings, which also yields the
        /// drawing's document.
        /// </summary>
        private readonly ApplicationCore _core;
        private readonly CadDocument _drawing;

        public RohrnetzStudioTests()
        {
            // Assert.Single requires the started project to contain exactly one drawing.
            DwgDocument dokument = Assert.Single(OpenDrawingTests.StartWithProjectOfDrawings(out _core, "EG.dwg"));
            // Opening with the Projektfenster argument is how the project explorer opens a
            // drawing, and it is how the trades receive this drawing.
            DocumentsContainer.Instance.Open(dokument, DocumentEventArgs.Projektfenster);
            _drawing = dokument.CadDocument;
        }

        public void Dispose()
        {
            // Closing the project releases the opened drawing before the next test opens the
            // project again.
            Workspace.ActiveProject.CloseCommand.Execute(null);
        }

        private bool Execute(string command, params Point3d[] picked)
        {
            // The points are queued before the command runs, in the order the command asks for
            // them.
            foreach (Point3d point in picked)
            {
                _drawing.Editor.PickedPoints.Enqueue(point);
            }
            return _core.CommandManager.ExecuteCommand(command);
        }

        private void Select(params string[] handles)
        {
            // Replaces the selection with the objects whose handles are given.
            _drawing.SelectMarker(handles.Select(handle => new ObjectLink(handle)));
        }

        private RohrnetzEntity AddSymbol(string symbolId, Point3d position)
        {
            _core.Container.Resolve<SymbolLibraryViewModel>().InsertSymbol(SymbolLibrary.Instance.GetSymbol(symbolId));
            Assert.True(Execute("AddObject", position));
            return (RohrnetzEntity)_drawing.ModelSpace.GetGraphicObjects().OfType<CadBlockReference>().Last().GetConvertedEntity();
        }

        /// <summary>
        /// Z defaults to 0. Passing another z lets a test draw a pipe off the Z = 0 plane.
        /// </summary>
        private RohrsegmentEntity AddPipe(double x1, double y1, double x2, double y2, double z = 0)
        {
            var line = new CadLine("TW", new Point3d(x1, y1, z), new Point3d(x2, y2, z));
            _drawing.ModelSpace.AddGraphicObject(line);
            // Converts the line into a pipe entity so that commands treat it as a pipe and not as
            // a plain line.
            return (RohrsegmentEntity)StudioCadUtilities.CreateEntityFromCad(line);
        }

        private void AddFloor()
        {
            // One floor at level 0, 3 high and 20 wide. Capturing the network needs it.
            ServiceLocatorEngine.Instance.GetService<CadEntityManager>(_drawing).AddEntity(new EtagenEntity(0, 0.0, 3.0) { Gebaeudebreite = 20.0 });
        }

        /// <summary>
        /// Returns every line in the model space, pipes or not, in the order the model space holds
        /// them.
        /// </summary>
        private CadLine[] Pipes
        {
            get { return _drawing.ModelSpace.GetGraphicObjects().OfType<CadLine>().ToArray(); }
        }

        /// <summary>
        /// The drawing's lines: layer, start and end (rounded).
        /// </summary>
        private string[] Lines()
        {
            // Rounds to 3 decimals so that chamfer points such as 5.354 compare as text.
            Func<Point3d, Point3d> round = p => new Point3d(Math.Round(p.X, 3), Math.Round(p.Y, 3), Math.Round(p.Z, 3));
            return Pipes.Select(line => line.LayerID + ": " + round(line.StartPoint) + "-" + round(line.EndPoint)).ToArray();
        }

        [Fact]
        public void EditSectionAndEditFlowPathWorkOnTheSelectedCapturedPipe()
        {
            AddFloor();
            AddPipe(1, 1, 5, 1);
            // The pipe is captured first, so that EditSection and EditFlowPath find captured data
            // for the selected pipe.
            Assert.True(Execute("ScanPipeNetwork"));
            Select(Pipes.Single().Handle.Value);

            Assert.True(Execute("EditSection"));
            Assert.True(Execute("EditFlowPath"));
        }

        [Fact]
        public void ListAllPipesMarksThePipesAndTryTSShowsTheSectionsOfTheCapturedPipes()
        {
            AddFloor();
            AddPipe(1, 1, 5, 1);
            AddPipe(5, 1, 5, 2);
            Assert.True(Execute("ScanPipeNetwork"));
            // The sections the calculation program stored for each pipe's calculation object: the pipe's line.
            string datei = Path.Combine(((ObjectRepository)_core.Container.Resolve<IUserRepository>()).FilePath, "XmlEntities.xml");
            string vorher = File.Exists(datei) ? File.ReadAllText(datei) : null;
            // Writes one SectionID entity per pipe, whose section handle is the pipe's own handle,
            // so that each pipe's section is its own line.
            new XElement("Entities", new XElement("Module", new XAttribute("Id", 1), Pipes.Select(line => new XElement("Entity", new XAttribute("Type", "SectionID"),
                new XAttribute("Handle", line.Handle.Value), new XElement("SectionID", new XElement("SectionHandle", line.Handle.Value)))))).Save(datei);
            try
            {
                Select(Pipes[0].Handle.Value);

                Assert.True(Execute("ListAllPipes"));
                Assert.True(Execute("TryTS"));

                // ListAllPipes marks every pipe orange and broken, not only the selected one.
                Assert.All(Pipes, line => Assert.Equal(CadColor.Orange + " " + CadLineType.BrokenLine, line.Color + " " + line.LinePattern));
                // The selected pipe's section, then those of all pipes.
                Assert.Equal(new[] { Pipes[0], Pipes[0], Pipes[1] }.Select(line => line.Handle.Value + " " + line.MidPoint),
                    _drawing.ModelSpace.GetGraphicObjects().OfType<CadText>().Select(text => text.Text + " " + text.BasePoint));
            }
            finally
            {
                if (vorher == null)
                {
                    File.Delete(datei);
                }
                else
                {
                    File.WriteAllText(datei, vorher);
                }
            }
        }

        [Fact]
        public void SmartPipeDrawsThePipeOnTheSelectedLayerAndConnectsTheComponentsToIt()
        {
            // The layer is selected in the active trade, and SmartPipe draws on the layer selected
            // there.
            _core.Container.Resolve<IHaustechnikContext>().AktivesGewerk.SelectLayer(LogicalLayers.Instance.TryGetLogicalLayerByCadLayerId("TW"));
            RohrsegmentEntity hoehe = AddPipe(0, 0, 10, 0);
            // Only components with AutomatischAnbinden set get connected to the new pipe.
            AddSymbol("001-1", new Point3d(23, 1, 0)).AutomatischAnbinden = true;
            Select(hoehe.CadObjectId);

            // The two points are the new pipe's start and end.
            Assert.True(Execute("SmartPipe", new Point3d(20, 0, 0), new Point3d(26, 0, 0)));

            // The component at x = 23 lies within the new pipe's span, so a spur runs from its
            // connection (23, 0.8) down to (23, 0).
            Assert.Equal(new[] { "TW: (0,0,0)-(10,0,0)", "TW: (20,0,0)-(26,0,0)", "TW: (23,0.8,0)-(23,0,0)" }, Lines());
            // Drawing does not change the layer of the selected pipe.
            Assert.Equal("TW", hoehe.LayerID);
        }

        [Fact]
        public void ATradeChosenThroughTheToolbarListsOnlyItsOwnLayersAndTheLayerChosenThereIsTheOneSmartPipeDrawsOn()
        {
            HaustechnikToolbarViewModel toolbar = _core.Container.Resolve<IHaustechnikContext>().HaustechnikToolbarViewModel;
            // Changing the toolbar's active trade changes the layers offered and the layer that
            // SmartPipe uses.
            toolbar.AktivesGewerk = toolbar.Gewerke.Single(gewerk => gewerk.GewerkId == GewerkId.AW);
            Assert.DoesNotContain(toolbar.AktivesGewerk.Layers, layer => layer.CadLayerID == "TW");
            // The layer is chosen through the trade's command, as a click in the toolbar would.
            toolbar.AktivesGewerk.CommandSelectLayer.Execute(toolbar.AktivesGewerk.Layers.Single(layer => layer.CadLayerID == "SW"));
            Select(AddPipe(0, 0, 10, 0).CadObjectId);

            Assert.True(Execute("SmartPipe", new Point3d(20, 0, 0), new Point3d(26, 0, 0)));

            Assert.Contains("SW: (20,0,0)-(26,0,0)", Lines());
        }

        [Fact]
        public void ASymbolClickedInTheLibraryIsTheOneAddObjectPlaces()
        {
            var library = _core.Container.Resolve<SymbolLibraryViewModel>();
            // Setting the filter keyword raises PropertyChanged for the grouped list, and only one
            // symbol matches Zapfstelle.
            Assert.PropertyChanged(library, "SymbolFilteredAndGroupedByManufacturer", () => library.SymbolFilterKeyWord = "Zapfstelle");
            Symbol zapfstelle = Assert.Single(library.SymbolFilteredAndGroupedByManufacturer.Cast<Symbol>());

            // Running the library command is the same as a click on the symbol, and AddObject then
            // places that symbol.
            library.CommandInsertSymbol.Execute(zapfstelle);
            Assert.True(Execute("AddObject", new Point3d(2, 3, 0)));

            CadBlockReference symbol = Assert.Single(_drawing.ModelSpace.GetGraphicObjects().OfType<CadBlockReference>());
            // The block is named after the symbol id and is inserted at the picked point.
            Assert.Equal("001-1 (2,3,0)", symbol.BlockName + " " + symbol.Position);
        }

        [Fact]
        public void SmartTraceDrawsThePipeThenChamfersTheConnectionAndTheCornerAndCreateTraceDrawsAlongItsRouteLayout()
        {
            var context = _core.Container.Resolve<IHaustechnikContext>();
            context.AktivesGewerk.SelectLayer(LogicalLayers.Instance.TryGetLogicalLayerByCadLayerId("TW"));
            // The collecting pipe and the pipe to connect to it.
            Select(AddPipe(0, 0, 10, 0).CadObjectId, AddPipe(5, 5, 5, 1).CadObjectId);

            // SmartPipe's start and end, the click on the collecting pipe, the chamfer's length.
            Assert.True(Execute("SmartTrace", new Point3d(20, 0, 0), new Point3d(26, 0, 0), new Point3d(7, 0, 0), new Point3d(0.5, 0, 0)));

            // The collecting pipe is split at the click point (7,0). The vertical pipe is
            // shortened and meets a 45° run to (7,0). The corner at (5,2) is chamfered by 0.5 on
            // each leg, giving (5,2.5) and (5+0.354, 2−0.354) = (5.354,1.646).
            Assert.Equal(new[] { "TW: (5,5,0)-(5,2.5,0)", "TW: (20,0,0)-(26,0,0)", "TW: (0,0,0)-(7,0,0)", "TW: (7,0,0)-(10,0,0)",
                "TW: (5.354,1.646,0)-(7,0,0)", "TW: (5,2.5,0)-(5.354,1.646,0)" }, Lines());

            // The route-layout editor SmartTrace opened holds the trade's pipe layers; CreateTrace draws a line of each.
            Assert.True(Execute("CreateTrace", new Point3d(0, 20, 0), new Point3d(10, 20, 0)));

            // Skip(6) leaves out the six lines from SmartTrace. TWOBJ follows the picked points,
            // and each further layer is offset by another 0.1 in y.
            Assert.Equal(new[] { "TWOBJ: (0,20,0)-(10,20,0)", "TW: (0,20.1,0)-(10,20.1,0)", "TWW: (0,20.2,0)-(10,20.2,0)", "TWZ: (0,20.3,0)-(10,20.3,0)" },
                Lines().Skip(6));
        }

        [Fact]
        public void ValidateDrawingReportsOverlappingCrossingAndOpenPipesObjectsOffZ0AndAPipeShortCircuitingAComponent()
        {
            // The two collinear pipes from 0–10 and 5–15 overlap.
            AddPipe(0, 0, 10, 0);
            AddPipe(5, 0, 15, 0);
            // This pipe ends at (20,0), where the component's connection lies, so that end counts
            // as connected.
            AddPipe(15, 0, 20, 0);
            // Drawn at z = 1, so it is reported as off Z = 0.
            AddPipe(0, 5, 10, 5, 1);
            // Crosses the 0–10 pipe at (2,0). Both crossing pipes are reported.
            AddPipe(2, -2, 2, 3);
            AddSymbol("RN_DOPPELDOSE", new Point3d(5, 10, 0));
            // A 0.1-long pipe at the insertion point of the RN_DOPPELDOSE symbol is reported as
            // joining two connections of that one component.
            AddPipe(4.95, 10, 5.05, 10);
            RohrnetzEntity zapfstelle = AddSymbol("001-1", new Point3d(20, 0.2, 0));
            ((CadBlockReference)zapfstelle.UnderlyingCadObject).Position = new Point3d(20, 0.2, 0.3);

            Assert.True(Execute("ValidateDrawing"));

            string[] messages = _core.Container.Resolve<IMessageLoggerService>().Messages.Select(message => message.Text).ToArray();
            Assert.Equal("Das Rohr von (5,0,0) nach (15,0,0) überlappt das Rohr von (0,0,0) nach (10,0,0).", Assert.Single(messages, text => text.Contains("überlappt")));
            Assert.Equal(new[] { "Das Rohr von (0,5,1) nach (10,5,1) liegt nicht auf der Höhe Z = 0.", "Das Bauteil Zapfstelle liegt nicht auf der Höhe Z = 0." },
                messages.Where(text => text.Contains("Z = 0")).OrderByDescending(text => text));
            Assert.Equal("Das Rohr von (4.95,10,0) nach (5.05,10,0) verbindet zwei Anschlüsse desselben Bauteils (Kurzschluss).", Assert.Single(messages, text => text.Contains("Kurzschluss")));
            Assert.Equal(new[] { "Das Rohr von (0,0,0) nach (10,0,0) kreuzt ein anderes Rohr.", "Das Rohr von (2,-2,0) nach (2,3,0) kreuzt ein anderes Rohr." },
                messages.Where(text => text.Contains("kreuzt")));
            // The pipe ending at the component's connection (20,0) is connected there, the one starting at (0,0) not.
            Assert.Contains("Das Rohr von (0,0,0) nach (10,0,0) hat ein offenes Ende.", messages);
            // The open start of the 0–10 pipe is also reported as an unconnected connection at
            // (0,0,0).
            Assert.Contains("Der Anschluss bei (0,0,0) ist nicht verbunden.", messages);
            Assert.DoesNotContain("Der Anschluss bei (20,0,0) ist nicht verbunden.", messages);
            Assert.DoesNotContain(messages, text => text.StartsWith("NormErkenner"));
        }

        [Fact]
        public void AddÜberSprüngeSplitsTheCrossedPipeAtTheJumpOverWithoutLosingLength()
        {
            AddPipe(0, 0, 10, 0);
            AddPipe(2, -2, 2, 3);
            // Total length before the command: 10 + 5 = 15. The split must keep it.
            double laenge = Pipes.Sum(line => line.LineSegment.LineLength);

            Assert.True(Execute("AddÜberSprünge"));

            // Only the vertical pipe is split at the crossing point (2,0), into lengths 2 and 3.
            // The horizontal pipe stays whole.
            Assert.Equal(new[] { "TW: (0,0,0)-(10,0,0)", "TW: (2,-2,0)-(2,0,0)", "TW: (2,0,0)-(2,3,0)" }, Lines());
            Assert.Equal(laenge, Pipes.Sum(line => line.LineSegment.LineLength), 9);
            // Both pieces of the split pipe remain pipe entities.
            Assert.All(Pipes, line => Assert.IsType<RohrsegmentEntity>(line.GetConvertedEntity()));
            CadBlockReference überSprung = Assert.Single(_drawing.ModelSpace.GetGraphicObjects().OfType<CadBlockReference>());
            Assert.Equal(RohrnetzConstants.CrossingSymbol, überSprung.Block.Name);
            // A single crossing block is inserted exactly at the crossing point.
            Assert.Equal(new Point3d(2, 0, 0), überSprung.Position);
        }

        [Fact]
        public void CreateLegendListsTheComponentsOfEachLayerInARow()
        {
            AddSymbol("001-1", new Point3d(2, 3, 0));
            // Running the command object directly with LayerID set places the second symbol on
            // AWOBJ instead of TWOBJ.
            var addObject = _core.Container.Resolve<AddSymbolCommand>();
            addObject.LayerID = "AWOBJ";
            _drawing.Editor.PickedPoints.Enqueue(new Point3d(6, 3, 0));
            Assert.True(_core.CommandManager.ExecuteCommand(addObject));
            // Replaces the editor with the RahmenEditor from the Beschriftung tests, built with
            // the box from (20,0) to (80,40), for the CreateLegend command.
            _drawing.Editor = new Beschriftung.BeschriftungsBefehleTests.RahmenEditor(_drawing, new BoundingBox(new Point3d(20, 0, 0), new Point3d(80, 40, 0)));

            Assert.True(Execute("CreateLegend"));

            var legende = (CadBlockReference)Assert.Single(_drawing.Entities.Find<LegendeEntity>()).UnderlyingCadObject;
            // The legend block holds one text per layer that has components, AWOBJ before TWOBJ.
            Assert.Equal(new[] { "AWOBJ", "TWOBJ" }, legende.Block.Entities.OfType<CadText>().Select(text => text.Text));
        }
    }
}
