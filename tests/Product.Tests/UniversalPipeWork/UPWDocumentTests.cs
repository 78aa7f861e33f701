/*
 * Tests how UPWDocument reads and writes pipe-data XML made of trades, layers, objects and their
 * connections. PipeData holds one trade with one PIPE layer of three objects, two of which carry
 * connection elements. The first test queries the loaded trade, saves it to a second file, reloads
 * that file and compares both trades through the Describe projections. The second test checks how
 * an object and its position, rotation and scale compare with null.
 */
using System.IO;
using System.Linq;
using Talrovel.UniversalPipeWork;
using Xunit;

namespace Product.Tests.UniversalPipeWork
{
    public class UPWDocumentTests
    {
        /// <summary>
        /// Object 3 has class "pipe" in lower case and lacks the rotation, scale, datatype,
        /// technicaldata and connection parts, so loading and saving also pass over an object with
        /// absent attributes.
        /// </summary>
        const string PipeData =
            "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>" +
            "<pipedata><trade id=\"TW\"><layer type=\"PIPE\">" +
            "<object id=\"1\" class=\"Pipe\" symid=\"\" x=\"1.5\" y=\"2\" z=\"0\" rx=\"0\" ry=\"0\" rz=\"90\" sx=\"1\" sy=\"1\" sz=\"1\" datatype=\"AutoMeasuring\" length=\"3.25\" angle45=\"1\" angle90=\"2\">" +
            "<connection x=\"1.5\" y=\"2\" z=\"0\" type=\"IN\" layertypes=\"PIPE\" geoheight=\"0.5\"/>" +
            "<connection x=\"4.75\" y=\"2\" z=\"0\" type=\"OUT\" layertypes=\"PIPE\" geoheight=\"0.5\"/></object>" +
            "<object id=\"2\" class=\"Valve\" symid=\"S17\" x=\"4.75\" y=\"2\" z=\"0\" rx=\"0\" ry=\"0\" rz=\"0\" sx=\"2\" sy=\"2\" sz=\"2\" length=\"0\" angle45=\"0\" angle90=\"0\" technicaldata=\"DN20\">" +
            "<connection x=\"4.75\" y=\"2\" z=\"0\" type=\"IN\" layertypes=\"PIPE\" geoheight=\"0\"/></object>" +
            "<object id=\"3\" class=\"pipe\" symid=\"\" x=\"5\" y=\"2\" z=\"0\" length=\"1\" angle45=\"0\" angle90=\"0\"/>" +
            "</layer></trade></pipedata>";

        [Fact]
        public void PipeDataFileIsReadQueriedAndWrittenBackWithTheSameContent()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string source = Path.Combine(folder, "source.upw");
            string saved = Path.Combine(folder, "saved.upw");
            File.WriteAllText(source, PipeData);

            UPWDocument document = new UPWDocument(source);
            // Trade lookup ignores case: the file says "TW" and the key here is "tw". The layer is
            // likewise found as "pipe".
            UPWTrade trade = document.Trades["tw"];
            Assert.Equal("PIPE", trade.Layers["pipe"].ID);
            // GetObjects matches class without regard to case, so "Pipe" (object 1) and "pipe"
            // (object 3) both come back in file order, and the Valve does not.
            Assert.Equal(new[] { "1", "3" }, trade.GetObjects("PIPE").Select(o => o.ID));
            UPWObject valve = trade.GetObject("2");
            Assert.Equal("S17", valve.SymID);
            Assert.Equal("DN20", valve.TechnicalData);
            Assert.Equal(2.0, valve.Scale.X);
            // Three connections in all: two from object 1 and one from the valve, while object 3
            // has none.
            Assert.Equal(3, trade.GetAllConnections().Count());
            // A connection's Parent is the very instance GetObject returns, and enumeration starts
            // with the first object's connections.
            Assert.Same(trade.GetObject("1"), trade.GetAllConnections().First().Parent);

            document.Save(saved);
            UPWTrade reloaded = new UPWDocument(saved).Trades["TW"];

            // The round trip is compared through Describe strings because the reloaded document
            // holds new instances.
            Assert.Equal(trade.GetAllObjects().Select(Describe), reloaded.GetAllObjects().Select(Describe));
            Assert.Equal(trade.GetAllConnections().Select(Describe), reloaded.GetAllConnections().Select(Describe));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AMissingObjectAndThePlacesOfAnObjectCompareWithNull()
        {
            string source = Path.GetTempFileName();
            File.WriteAllText(source, PipeData);
            UPWTrade trade = new UPWDocument(source).Trades["TW"];
            UPWObject valve = trade.GetObject("2");

            // Null is tested on both sides of == and != so both operand orders of the operators
            // are covered.
            Assert.True(trade.GetObject("9") == null);
            Assert.False(null != trade.GetObject("9"));
            Assert.True(valve != null && valve.Position != null && valve.Rotation != null && valve.Scale != null);
            Assert.False(null == valve.Position || null == valve.Rotation || null == valve.Scale);
            File.Delete(source);
        }

        /// <summary>
        /// Projects an object onto the attributes the file stores, plus its parent's ID, so two
        /// loads compare by value.
        /// </summary>
        static string Describe(UPWObject o)
        {
            return string.Join("|", o.Parent.ID, o.ID, o.Class, o.SymID, o.Position.X, o.Position.Y, o.Position.Z,
                o.Rotation.Z, o.Scale.X, o.DataType, o.Length, o.Angle45, o.Angle90, o.TechnicalData);
        }

        /// <summary>
        /// A connection is described with its owning object's ID, which ties each connection to its
        /// object in the comparison.
        /// </summary>
        static string Describe(UPWConnection c)
        {
            return string.Join("|", c.Parent.ID, c.Position.X, c.Position.Y, c.Type, c.Layertypes, c.Geoheight);
        }
    }
}
