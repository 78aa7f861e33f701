/*
 * Builds small pipe networks as lines on layer TW in one drawing and runs the network services on
 * them directly. These are the crossing rule with the sweep-line intersection search, the
 * optimiser that splits pipes at crossings and connection points, and the checks for overlapping
 * entities and open connections. Also covered are the sweep line that joins pipes and a strategy
 * that connects a component to a pipe. xUnit creates a new instance per test, so _drawing starts
 * empty every time.
 */
using System.Linq;
using System.Xml.Linq;
using Teigha.Geometry;
using Xunit;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.Services.MessageLogger;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.Rohrnetz;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.GewerkModel;
using ZalroZo.Haustechnik.Rohrnetz.Services.BauteilAnbindung;
using ZalroZo.Haustechnik.Rohrnetz.Services.DrawingValidation;
using ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung;
using ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules;
using ZalroZo.Haustechnik.Rohrnetz.Services.SweepLine;
using ZalroZo.Haustechnik.ViewModels;

namespace Product.Tests.Rohrnetz
{
    /// <summary>
    /// The jobs of the pipe-network plug-in (030) on a drawing in memory: the crossing search of the crossing rule,
    /// the optimiser, connecting a component to a pipe and the check for entities without connections.
    /// </summary>
    public class RohrnetzTests
    {
        private readonly CadDocument _drawing = new CadDocument();

        /// <summary>
        /// The line is added to _drawing's model space before conversion, so the returned pipe
        /// entity is backed by a line of that drawing.
        /// </summary>
        private RohrsegmentEntity AddPipe(double x1, double y1, double x2, double y2)
        {
            var line = new CadLine("TW", new Point3d(x1, y1, 0), new Point3d(x2, y2, 0));
            _drawing.ModelSpace.AddGraphicObject(line);
            return (RohrsegmentEntity)StudioCadUtilities.CreateEntityFromCad(line);
        }

        /// <summary>
        /// The connection point description holds a network connection only when connected is true;
        /// a null RohrnetzConnection is what the last test counts as an open connection.
        /// </summary>
        private static CadEntityConnection Connection(bool connected)
        {
            return new CadEntityConnection
            {
                BeschreiberAnschlusspunkt = new AnschlusspunktBeschreiber { RohrnetzConnection = connected ? new RohrnetzConnection() : null }
            };
        }

        [Fact]
        public void TheCrossingRuleFindsTheCrossingOfTwoCrossingPipesAndNoneForParallelOnes()
        {
            // The diagonals of the square from 0 to 10 cross at (5,5); the two horizontal pipes at
            // y 20 and 21 run parallel.
            RohrsegmentEntity pipe = AddPipe(0, 0, 10, 10);
            AddPipe(0, 10, 10, 0);
            RohrsegmentEntity parallel = AddPipe(0, 20, 10, 20);
            AddPipe(0, 21, 10, 21);
            var rule = new KreuzungsOptimierungsRegel(null, new IntersectionSweepLineAlgorithmus());

            // Validate on one diagonal finds exactly one crossing, and on the parallel pipe it
            // finds none.
            IntersectionItem crossing = Assert.Single(rule.Validate(pipe));
            Assert.Equal(new Point3d(5, 5, 0), crossing.IntersectionPoint);
            Assert.Empty(rule.Validate(parallel));
        }

        [Fact]
        public void TheOptimiserSplitsTwoCrossingPipesAtTheirCrossing()
        {
            AddPipe(0, 0, 10, 10);
            AddPipe(0, 10, 10, 0);

            // The logical layer names CAD layer TW, the layer the pipes are drawn on.
            new RohrnetzOptimierer(null, null).OptimizePipeNetwork(_drawing, new[] { new LogicalLayer { CadLayerID = "TW" } }, null);

            CadLine[] lines = _drawing.ModelSpace.GetGraphicObjects().OfType<CadLine>().ToArray();
            // Both pipes are split at (5,5), giving four lines that each end there and each map to
            // its own pipe entity.
            Assert.Equal(4, lines.Length);
            Assert.All(lines, line => Assert.Contains(new Point3d(5, 5, 0), new[] { line.StartPoint, line.EndPoint }));
            Assert.Equal(4, lines.Select(line => line.GetConvertedEntity()).OfType<RohrsegmentEntity>().Distinct().Count());
        }

        [Fact]
        public void APipeWithTwoConnectionsIsSplitOnceIntoThreePipes()
        {
            RohrsegmentEntity pipe = AddPipe(0, 0, 10, 0);
            // Connections at x = 3 and x = 6 on the pipe from 0 to 10 yield the pieces 0–3, 3–6
            // and 6–10.
            pipe.ConnectedEntities = new[] { ("a", 3.0), ("b", 6.0) }.Select(c => new CadEntityConnection
                { ConnectionId = c.Item1, CadObject = (CadLine)pipe.LineAttachedHost, SourceEntity = pipe, VerbindungsPunkt = new Point3d(c.Item2, 0, 0) }).ToList();

            Assert.Equal(3, new RohrnetzOptimierer(null, null).TrenneLeitungenAnAnschlussPunkten(_drawing, new[] { pipe }).Count());
        }

        [Fact]
        public void TheCheckForOverlappingEntitiesReportsTwoPipesOnTopOfEachOtherButNotAPipeAlone()
        {
            RohrsegmentEntity alone = AddPipe(0, 5, 10, 5);
            RohrsegmentEntity pipe = AddPipe(0, 0, 10, 0);
            RohrsegmentEntity copy = AddPipe(0, 0, 10, 0);
            var rule = new FindOverlappingEntitiesValidationRule();

            // The pipe at y = 5 has no partner; pipe and copy share both end points, so there is
            // one message for (0,0,0) and one for (10,0,0), each naming both entities.
            rule.ValidateEntities(new CadEntity[] { alone, pipe, copy }, new TrinkwasserGewerkViewModel());

            Assert.Equal(new[] { new Point3d(0, 0, 0), new Point3d(10, 0, 0) }, rule.ValidationMessages.Select(message => message.DrawingPosition));
            Assert.All(rule.ValidationMessages, message => Assert.Equal(new CadEntity[] { pipe, copy }, message.Entities));
            Assert.Equal("Am Punkt (0,0,0) überlappen sich 2 Objekte.", rule.ValidationMessages.First().Text);
        }

        [Fact]
        public void TheSweepLineJoinsPipesContinuingEachOtherButNotWhereAThirdPipeEnds()
        {
            // The lower pair meets only each other at (5,0); at (5,10) the upper pair also meets a
            // third pipe, the vertical one.
            AddPipe(0, 0, 5, 0);
            AddPipe(5, 0, 10, 0);
            AddPipe(0, 10, 5, 10);
            AddPipe(5, 10, 10, 10);
            AddPipe(5, 10, 5, 15);

            // ConnectPipes returns one handle, that of the joined line, which is appended as the
            // last object in model space.
            string handle = Assert.Single(new LeitungsVerbindungsAlgorithmus().ConnectPipes(_drawing));

            // The joined line runs from (10,0,0) to (0,0,0); the three upper pipes stay as drawn.
            Assert.Equal(new[] { "(0,10,0)-(5,10,0)", "(5,10,0)-(10,10,0)", "(5,10,0)-(5,15,0)", "(10,0,0)-(0,0,0)" },
                _drawing.ModelSpace.GetGraphicObjects().OfType<CadLine>().Select(line => line.StartPoint + "-" + line.EndPoint));
            Assert.Equal(handle, _drawing.ModelSpace.GetGraphicObjects().Last().Handle.Value);
        }

        [Fact]
        public void TheFaseStrategyConnectsAComponentToTheNearestPointOfThePipe()
        {
            RohrsegmentEntity pipe = AddPipe(0, 0, 10, 0);
            // The connection point (5,2) lies two units above the pipe, whose nearest point is the
            // foot (5,0).
            var connection = new CadEntityConnection { VerbindungsPunkt = new Point3d(5, 2, 0), RelativerVerbindungsPunkt = new Point3d(0, -1, 0) };

            RohrsegmentEntity connectionPipe = new MitFaseAnbindenStrategie().ErstelleAnbindung(connection, pipe, _drawing);

            Assert.Equal(new Point3d(5, 2, 0), connectionPipe.StartPoint);
            Assert.Equal(new Point3d(5, 0, 0), connectionPipe.EndPoint);
            // The new pipe takes over the layer TW of the pipe it connects to.
            Assert.Equal("TW", connectionPipe.RohrsegmentCad.LayerID);
        }

        [Fact]
        public void TheCheckForEntitiesWithoutConnectionsReportsAComponentWithAnOpenConnection()
        {
            // open declares two connections, one of which has no network connection; connected
            // declares one and has it.
            var open = new RohrnetzEntity { ConnectionCount = 2, Connections = new[] { Connection(true), Connection(false) } };
            var connected = new RohrnetzEntity { ConnectionCount = 1, Connections = new[] { Connection(true) } };
            var logger = new MessageLoggerService();
            var gewerk = new TrinkwasserGewerkViewModel();

            // The rule reports errors to the trade's view model and also writes one message to the
            // logger.
            new FindRohrnetzEntitiesWithoutConnectionsValidationRule(logger).ValidateEntities(new CadEntity[] { open, connected }, gewerk);

            ValidationMessage error = Assert.Single(gewerk.ValidationMessagesViewModel.Errors);
            Assert.Same(open, error.Entity);
            // The logged message is XML, and its attribute T1 carries the title.
            XElement message = Assert.IsType<XmlMessage>(Assert.Single(logger.Messages)).Xml;
            Assert.Equal("Rohrnetzobjekte ohne Verbindung", (string)message.Attribute("T1"));
        }
    }
}
