/*
 * Checks that HSBuilder turns one HSISurface record into a Symbol whose ID, name, class, layers,
 * flags and graphics follow the record. The first test compares the serialized plan and schema
 * graphics element by element. The second counts the plan elements of a sectional radiator and
 * checks its two connections. Lengths from the record appear in the symbol strings divided by 1000
 * with three decimals, so a GraphicLength of 1000 prints as 1.000.
 */
using System.Linq;
using Talrovel.HSI;
using Talrovel.Symbols;
using Talrovel.Symbols.GUI;
using Xunit;

namespace Product.Tests.SymbolsGUI
{
    public class HSBuilderTests
    {
        [Fact]
        public void PanelRadiatorRecordBecomesAHeatingSurfaceSymbolWithPlanSchemaAnd3D()
        {
            HSISurface surface = new HSISurface
            {
                InternalID = "HK-0815",
                Description = "Flachheizkörper 22/600/1000",
                GraphicType = "PanelRadiator",
                GraphicLength = 1000,
                GraphicHeight = 600,
                GraphicDepth = 100,
            };

            Symbol symbol = new HSBuilder(surface, new SymbolLib()).GetSymbol();

            Assert.Equal("HK-0815", symbol.ID);
            Assert.Equal("Flachheizkörper 22/600/1000", symbol.Name);
            // The class is not copied from GraphicType: "PanelRadiator" comes out under a
            // different class name.
            Assert.Equal("Plattenheizkoerper", symbol.Class);
            Assert.Equal(new[] { "VL", "RL" }, symbol.Layers);
            // Both flags must be set for this to pass, since they are joined with &&.
            Assert.True(symbol.Flag("specifictrade") && symbol.Flag("userrotate"));
            Assert.True(symbol.IsHeatingSurface);
            Assert.Equal(new[] { "plan", "schema", "3D" }, symbol.Graphics.Select(g => g.ID));
            // In the schema view the rectangle is length by height (1.000 by 0.600). Connections
            // sit at all four corners, and the upper pair is at 0.550, which is 0.050 below the
            // top edge at 0.600.
            Assert.Equal(
                "LABELPOINT;0.000;-0.025;0.000;@" +
                "RECTANGLE;0.000;-0.025;0.000;1.000;0.600;0.000;0.000;0.000;0.000;0.000;@" +
                "CONNECTION;0.000;0.000;0.000;VL,RL;BIFILAR;TRUE;0.000;@" +
                "CONNECTION;0.000;0.550;0.000;VL,RL;BIFILAR;TRUE;0.000;@" +
                "CONNECTION;1.000;0.000;0.000;VL,RL;BIFILAR;TRUE;0.000;@" +
                "CONNECTION;1.000;0.550;0.000;VL,RL;BIFILAR;TRUE;0.000;@",
                symbol.Graphics.FindGraphic("schema").GetSymbolString());
            // The plan shows the radiator from above. Its rectangle is length by depth (1.000 by
            // 0.100), turned 90 degrees, and sits at half the depth (-0.050) in z. Only the two
            // ends carry connections.
            Assert.Equal(
                "LABELPOINT;0.000;0.000;-0.050;@" +
                "RECTANGLE;0.000;0.000;-0.050;1.000;0.100;90.000;0.000;0.000;0.000;0.000;@" +
                "CONNECTION;0.000;0.000;0.000;VL,RL;BIFILAR;TRUE;0.000;@" +
                "CONNECTION;1.000;0.000;0.000;VL,RL;BIFILAR;TRUE;0.000;@",
                symbol.Graphics.FindGraphic("plan").GetSymbolString());
        }

        [Fact]
        public void SectionalRadiatorIsDrawnSegmentBySegmentAndConnectedAtBothEnds()
        {
            HSISurface surface = new HSISurface
            {
                InternalID = "GL-4",
                GraphicType = "radiator",
                GraphicLength = 400,
                GraphicHeight = 600,
                GraphicDepth = 160,
                GraphicSegmentCount = 4,
            };

            Graphic plan = new HSBuilder(surface, new SymbolLib()).GetSymbol().Graphics.FindGraphic("plan");

            // six lines for each of the 4 segments, a joint between neighbours, label point, two end caps, two connections
            Assert.Equal(4 * 6 + 3 + 1 + 2 + 2, plan.Elements.Count);
            // The connections sit at the two ends of the length: 0 and 400 / 1000 = 0.400.
            Assert.Equal(
                new[] { "CONNECTION;0.000;0.000;0.000;VL,RL;BIFILAR;TRUE;0.000;", "CONNECTION;0.400;0.000;0.000;VL,RL;BIFILAR;TRUE;0.000;" },
                plan.Elements.OfType<Talrovel.Symbols.Elements.Connection>().Select(c => c.GetSymbolString()));
        }
    }
}
