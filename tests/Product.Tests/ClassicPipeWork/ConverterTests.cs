/*
 * Converts hand-built classic schematics into universal pipe-work documents and compares each
 * resulting trade with expected strings. Convert runs the Converter against a temporary symbol
 * library folder. Describe flattens every object of a trade into one pipe-separated line (layer,
 * class, symbol ID, position, rotation, data type, length, angles, connections) and sorts the
 * lines ordinally, so the order in which the converter creates objects does not matter. The
 * expected lines show the mapping: trade 1 becomes TW and trade 3 becomes HZ, each gaining an OBJ
 * layer. Runs of pipe cells merge into one pipe that ends at fittings or cell edges.
 */
using System.Globalization;
using System.Linq;
using Product.Tests.Symbols;
using Talrovel.ClassicPipeWork;
using Talrovel.UniversalPipeWork;
using Xunit;

namespace Product.Tests.ClassicPipeWork
{
    public class ConverterTests
    {
        [Fact]
        public void SchematicOfTwoTradesBecomesPipesSymbolsAndTextsAtTheGridPositions()
        {
            // 5 x 4 cells of 0.2; UPW y points up, so cell (x, y) has its centre at (0.2x + 0.1, -0.2y - 0.1)
            CPWDocument cpw = new CPWDocument();
            cpw.XSize = 5;
            cpw.YSize = 4;

            CPWTrade water = new CPWTrade(1);
            CPWLayer floor = new CPWLayer(0, 5, 4);
            for (int x = 0; x < 5; x++)
            {
                floor.SetSymbol(x, 3, new CPWSymbol("GeschossLinie", 2));
            }
            // The text in cell (1, 2) is expected at that cell's centre (0.3, -0.5).
            floor.TextList.Add(new CPWText(1, 2, "EG"));
            CPWLayer cold = new CPWLayer(1, 5, 4);
            cold.SetSymbol(0, 0, new CPWSymbol("Rohr", 2));
            cold.SetSymbol(1, 0, new CPWSymbol("Rohr", 2));
            // The valve splits the row: cells 0 and 1 merge into a pipe from 0 to 0.4, and cells 3
            // and 4 into one from 0.6 to 1. The valve sits at the centre of cell 2 (0.5), turned
            // by 180, with connections on those two edges.
            cold.SetSymbol(2, 0, new CPWSymbol("KugelAbsperrHahn", 2));
            // Only the pipe that holds this cell carries length 2.5 and angles 0 and 2, and its
            // data type becomes 2 while the plain pipe keeps 0.
            cold.SetSymbol(3, 0, new CPWSymbol("Rohr", 2, 2.5, 0, 2));
            cold.SetSymbol(4, 0, new CPWSymbol("Rohr", 2));
            water.Layers.Add(floor);
            water.Layers.Add(cold);

            CPWTrade heating = new CPWTrade(3);
            CPWLayer flow = new CPWLayer(1, 5, 4);
            flow.SetSymbol(0, 0, new CPWSymbol("Rohr", 2));
            flow.SetSymbol(1, 0, new CPWSymbol("Rohr", 2));
            // The elbow at (2, 0) becomes no object of its own. The horizontal pipe runs to the
            // elbow cell's centre (0.5, -0.1), and the vertical pipe starts there.
            flow.SetSymbol(2, 0, new CPWSymbol("Winkel", 3)); // from the left down, as the Schemagenerator writes it
            flow.SetSymbol(2, 1, new CPWSymbol("Rohr", 1));
            // The vertical pipe stops at the valve cell's top edge (-0.4) and resumes at its
            // bottom edge (-0.6), down to the grid's end at -0.8.
            flow.SetSymbol(2, 2, new CPWSymbol("Absperrung", 1));
            flow.SetSymbol(2, 3, new CPWSymbol("Rohr", 1));
            heating.Layers.Add(flow);

            cpw.Trades.Add(water);
            cpw.Trades.Add(heating);

            UPWDocument upw = Convert(cpw);

            // Classic trade IDs 1 and 3 map to TW and HZ. Layer 0 maps to GESCHOSS, while layer 1
            // maps to TWK in TW and to VL in HZ.
            Assert.Equal(new[] { "TW", "HZ" }, upw.Trades.Select(t => t.ID));
            Assert.Equal(new[] { "TWOBJ", "GESCHOSS", "TWK" }, upw.Trades["TW"].Layers.Select(l => l.ID));
            Assert.Equal(new[] { "HZOBJ", "VL" }, upw.Trades["HZ"].Layers.Select(l => l.ID));

            Assert.Equal(new[]
            {
                "GESCHOSS|GeschossLinie|GeschossLinie|0.5|-0.7|0|0|0|0|0|0,-0.7,NEUTRAL,SELF,0;1,-0.7,NEUTRAL,SELF,0",
                "GESCHOSS|text|EG|0.3|-0.5|0|0|-1|0|0|",
                "TWK|Rohr|Rohr|0.2|-0.1|0|0|0|0|0|0,-0.1,NEUTRAL,SELF,0;0.4,-0.1,NEUTRAL,SELF,0",
                "TWK|Rohr|Rohr|0.8|-0.1|0|2|2.5|0|2|0.6,-0.1,NEUTRAL,SELF,0;1,-0.1,NEUTRAL,SELF,0",
                "TWOBJ|Armatur|001-1|0.5|-0.1|180|0|-1|-1|-1|0.6,-0.1,in,TWK,TWW,0.25;0.4,-0.1,out,TWK,TWW,0",
            }, Describe(upw.Trades["TW"]));

            // the shut-off valve carries "insert_to_current_layer": it stands in VL, turned to the vertical pipe
            Assert.Equal(new[]
            {
                "VL|Absperrung|002-1|0.5|-0.5|90|0|-1|-1|-1|0.5,-0.6,neutral,VL,RL,0;0.5,-0.4,neutral,VL,RL,0",
                "VL|Rohr|Rohr|0.25|-0.1|0|0|0|0|0|0,-0.1,NEUTRAL,SELF,0;0.5,-0.1,NEUTRAL,SELF,0",
                "VL|Rohr|Rohr|0.5|-0.25|0|0|0|0|0|0.5,-0.1,NEUTRAL,SELF,0;0.5,-0.4,NEUTRAL,SELF,0",
                "VL|Rohr|Rohr|0.5|-0.7|0|0|0|0|0|0.5,-0.6,NEUTRAL,SELF,0;0.5,-0.8,NEUTRAL,SELF,0",
            }, Describe(upw.Trades["HZ"]));
        }

        [Fact]
        public void HeatingPipesMeetInTheirCrossingAndTheRawCeilingBecomesALine()
        {
            // the heating schematic's names: Kreuzstueck in the flow layer, Rohdecke in the floor layer
            CPWDocument cpw = new CPWDocument();
            cpw.XSize = 3;
            cpw.YSize = 3;
            CPWTrade heating = new CPWTrade(3);
            CPWLayer floor = new CPWLayer(0, 3, 3);
            CPWLayer flow = new CPWLayer(1, 3, 3);
            for (int i = 0; i < 3; i++)
            {
                floor.SetSymbol(i, 2, new CPWSymbol("Rohdecke", 2));
                // The loop sets the crossing cell (1, 1) twice, first with direction 0 from the
                // row and then with direction 1 from the column.
                flow.SetSymbol(i, 1, new CPWSymbol(i == 1 ? "Kreuzstueck" : "Rohr_Verbraucherkreis", 0));
                flow.SetSymbol(1, i, new CPWSymbol(i == 1 ? "Kreuzstueck" : "Rohr_Verbraucherkreis", 1));
            }
            heating.Layers.Add(floor);
            heating.Layers.Add(flow);
            cpw.Trades.Add(heating);

            UPWDocument upw = Convert(cpw);

            // The raw ceiling line lies at y -0.6, the lower edge of row 2, not at its centre
            // -0.5. The four Rohr_Verbraucherkreis arms become plain Rohr pipes that all end at
            // the crossing's centre (0.3, -0.3).
            Assert.Equal(new[]
            {
                "GESCHOSS|Rohdecke_Linie|Rohdecke_Linie|0.3|-0.6|0|0|0|0|0|0,-0.6,NEUTRAL,SELF,0;0.6,-0.6,NEUTRAL,SELF,0",
                "VL|Rohr|Rohr|0.15|-0.3|0|0|0|0|0|0,-0.3,NEUTRAL,SELF,0;0.3,-0.3,NEUTRAL,SELF,0",
                "VL|Rohr|Rohr|0.3|-0.15|0|0|0|0|0|0.3,0,NEUTRAL,SELF,0;0.3,-0.3,NEUTRAL,SELF,0",
                "VL|Rohr|Rohr|0.3|-0.45|0|0|0|0|0|0.3,-0.3,NEUTRAL,SELF,0;0.3,-0.6,NEUTRAL,SELF,0",
                "VL|Rohr|Rohr|0.45|-0.3|0|0|0|0|0|0.3,-0.3,NEUTRAL,SELF,0;0.6,-0.3,NEUTRAL,SELF,0",
            }, Describe(upw.Trades["HZ"]));
        }

        [Fact]
        public void AVerticalPipeSumsTheLengthsAndBendsOfItsSymbolsAsAHorizontalOneDoes()
        {
            CPWDocument cpw = new CPWDocument();
            cpw.XSize = 1;
            cpw.YSize = 2;
            CPWTrade water = new CPWTrade(1);
            CPWLayer cold = new CPWLayer(1, 1, 2);
            // The two stacked cells merge into one pipe from y 0 to -0.4. Its length is 2.5 + 1.5
            // = 4, Angle45 is 1 + 0 = 1 and Angle90 is 0 + 2 = 2.
            cold.SetSymbol(0, 0, new CPWSymbol("Rohr", 1, 2.5, 1, 0));
            cold.SetSymbol(0, 1, new CPWSymbol("Rohr", 1, 1.5, 0, 2));
            water.Layers.Add(cold);
            cpw.Trades.Add(water);

            Assert.Equal(new[] { "TWK|Rohr|Rohr|0.1|-0.2|0|2|4|1|2|0.1,0,NEUTRAL,SELF,0;0.1,-0.4,NEUTRAL,SELF,0" }, Describe(Convert(cpw).Trades["TW"]));
        }

        /// <summary>
        /// The library folder exists only for the duration of the Convert call; the returned
        /// document is used after it is disposed.
        /// </summary>
        static UPWDocument Convert(CPWDocument cpw)
        {
            using (SymbolLibraryFolder library = new SymbolLibraryFolder())
            {
                return new Converter(library.Path).Convert(cpw);
            }
        }

        static string[] Describe(UPWTrade trade)
        {
            // Each connection is written as position, type, layer types and geometric height, and
            // connections are joined with semicolons in the order the object lists them.
            return trade.GetAllObjects().Select(o => string.Join("|",
                o.Parent.ID, o.Class, o.SymID, N(o.Position.X), N(o.Position.Y), N(o.Rotation.Z), (int)o.DataType,
                N(o.Length), o.Angle45, o.Angle90,
                string.Join(";", o.ConnectionList.Select(c => string.Join(",", N(c.Position.X), N(c.Position.Y), c.Type, c.Layertypes, N(c.Geoheight))))))
                .OrderBy(s => s, System.StringComparer.Ordinal).ToArray();
        }

        static string N(double value)
        {
            // Rounding to at most three decimals with the invariant culture removes floating-point
            // noise such as 0.30000000000000004 and keeps the decimal point independent of the
            // machine's locale.
            return value.ToString("0.###", CultureInfo.InvariantCulture);
        }
    }
}
