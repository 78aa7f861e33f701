/*
 * Turns one heating-surface record into a drawable symbol by choosing the drawing rules from its
 * graphic type string, compared case-insensitively. GetSymbol reads Class and then the Plan,
 * Schema and _3D getters. Each getter scales the record's depth, height and length by 1/1000 and
 * either draws the shape element by element or, for the three floor-heating types, takes the named
 * graphic from the symbol library given to the constructor. No state is cached: every getter call
 * reads the record again and builds its result from scratch, so the record and library must both
 * be set before any getter runs. An unrecognised type gives an empty class name and empty graphics
 * rather than an error.
 */
using System;

namespace Talrovel.Symbols.GUI
{
    /// <summary>
    /// Holds only two references, the surface record and the symbol library, and derives everything
    /// else on demand. Reading Plan, Schema or _3D twice gives two separately built Graphic objects
    /// for every drawn type.
    /// </summary>
    internal class HSBuilder
    {
        /// <summary>
        /// Maps the lowercased graphic type to a fixed class name. Radiator-style types map one to
        /// one. The floor-heating types also read an area layout string, and any value other than
        /// "meander" (in any letter case) falls through to the bifilar name.
        /// </summary>
        public string Class
        {
            get
            {
                // Stays empty when no case matches, so an unknown type yields "" and not an
                // exception. A null GraphicType still throws, because ToLower is called on it
                // before the switch.
                string txt = string.Empty;
                // Lowercasing before the switch is why every ID_ constant is written in lower
                // case; "PanelRadiator" and "panelradiator" reach the same branch.
                switch (hsisurface.GraphicType.ToLower())
                {
                    case ID_PANELRADIATOR:
                        txt = "Plattenheizkoerper";
                        break;
                    case ID_RADIATOR:
                        txt = "Radiator";
                        break;
                    case ID_CONVECTOR:
                        txt = "Konvektor";
                        break;
                    case ID_COMPACTRADIATOR:
                        txt = "Kompaktheizkoerper";
                        break;
                    case ID_T6RADIATOR:
                        txt = "T6Heizkoerper";
                        break;
                    case ID_BATHROOMRADIATOR:
                        txt = "Badheizkoerper";
                        break;
                    // The occupied-area type decides between meander and bifilar from
                    // GraphicOccupiedArea, while the peripheral-area case below reads
                    // GraphicPeripheralArea. Both produce the same two class names.
                    case ID_FLOORHEATING_OCCUPIEDAREA:
                        if (hsisurface.GraphicOccupiedArea.ToLower() == "meander")
                        {
                            txt = "Fussboden_meander";
                        }
                        else
                        {
                            txt = "Fussboden_bifilar";
                        }
                        break;
                    case ID_FLOORHEATING_PERIPHERALAREA:
                        if (hsisurface.GraphicPeripheralArea.ToLower() == "meander")
                        {
                            txt = "Fussboden_meander";
                        }
                        else
                        {
                            txt = "Fussboden_bifilar";
                        }
                        break;
                    // The integrated type also tests GraphicOccupiedArea, and picks between the
                    // "_mit_rand" variants instead of the plain floor names.
                    case ID_FLOORHEATING_INTEGRATED_PERIPHERALAREA:
                        if (hsisurface.GraphicOccupiedArea.ToLower() == "meander")
                        {
                            txt = "Fussboden_Meander_mit_rand";
                        }
                        else
                        {
                            txt = "Fussboden_bifilar_mit_rand";
                        }
                        break;
                }
                return txt;
            }
        }
        /// <summary>
        /// Builds the top-view graphic named "plan". Drawn types put every element in the x–z plane
        /// (y is always 0) and pass 90 where Schema passes 0. The same branch structure and type
        /// constants are repeated in Schema and _3D, so adding a type means adding a case to all
        /// three getters and to Class.
        /// </summary>
        public Graphic Plan
        {
            get
            {
                Graphic plan = new Graphic("plan");
                // The cast keeps the division in floating point, so a stored depth of 450 becomes
                // 0.45 rather than 0. All fixed offsets below (0.01, 0.05, 0.1 and so on) are in
                // these scaled units.
                double depth = (double)hsisurface.GraphicDepth / 1000;
                double height = (double)hsisurface.GraphicHeight / 1000;
                double length = (double)hsisurface.GraphicLength / 1000;
                // Only the sectional radiator uses the segment count. The other drawn types size
                // themselves from length, depth or height alone.
                int seg = hsisurface.GraphicSegmentCount;
                switch (hsisurface.GraphicType.ToLower())
                {
                    // Drawn as a single length × depth rectangle centred on z = 0 (it starts at
                    // -depth/2), with a bifilar flow/return connection at each end, x = 0 and x =
                    // length.
                    case ID_PANELRADIATOR:
                        plan.Elements.Add(new Talrovel.Symbols.Elements.LabelPoint(0, 0, -depth / 2));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(0, 0, -depth / 2, length, depth, 90, 0, 0, 0, 0));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Connection(0, 0, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Connection(length, 0, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        break;
                    case ID_RADIATOR:
                        // Each segment gets an equal share of the length. For example, length 0.6
                        // with 6 segments gives segl = 0.1, so segment i = 2 covers x 0.2 to 0.3.
                        // With seg = 0 or less the loop draws no segments.
                        double segl = length / seg;
                        for (int i = 0; i < seg; i++)
                        {
                            double width = i * segl;
                            // The two straight sides sit 0.01 inside the segment edges (0.21 and
                            // 0.29 in the example) and stop 0.03 short of ±depth/2. The four
                            // slanted lines that follow join their ends to the segment midpoint
                            // (0.25) at the full ±depth/2, giving each segment pointed ends.
                            plan.Elements.Add(new Talrovel.Symbols.Elements.Line(width + 0.01, 0, -depth / 2 + 0.03, width + 0.01, 0, depth / 2 - 0.03));
                            plan.Elements.Add(new Talrovel.Symbols.Elements.Line(width + segl - 0.01, 0, -depth / 2 + 0.03, width + segl - 0.01, 0, depth / 2 - 0.03));
                            plan.Elements.Add(new Talrovel.Symbols.Elements.Line(width + 0.01, 0, -depth / 2 + 0.03, width + segl / 2, 0, -depth / 2));
                            plan.Elements.Add(new Talrovel.Symbols.Elements.Line(width + segl - 0.01, 0, -depth / 2 + 0.03, width + segl / 2, 0, -depth / 2));
                            plan.Elements.Add(new Talrovel.Symbols.Elements.Line(width + 0.01, 0, depth / 2 - 0.03, width + segl / 2, 0, depth / 2));
                            plan.Elements.Add(new Talrovel.Symbols.Elements.Line(width + segl - 0.01, 0, depth / 2 - 0.03, width + segl / 2, 0, depth / 2));
                            // A 0.02-wide joint is drawn only between neighbours, so n segments
                            // get n−1 joints. In the example the joint after segment 2 spans x
                            // 0.29 to 0.31, covering the 0.01 insets of both adjacent segments.
                            if (i < seg - 1)
                            {
                                plan.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(width + segl - 0.01, 0, -0.01, 0.02, 0.02, 90, 0, 0, 0, 0));
                            }
                        }
                        plan.Elements.Add(new Talrovel.Symbols.Elements.LabelPoint(0, 0, -0.01));
                        // The two 0.01-wide end pieces close the outer insets: one at x 0 to 0.01,
                        // the other ending at segl·seg, which equals length whenever seg is
                        // positive.
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(0, 0, -0.01, 0.01, 0.02, 90, 0, 0, 0, 0));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(segl * seg - 0.01, 0, -0.01, 0.01, 0.02, 90, 0, 0, 0, 0));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Connection(0, 0, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        // Connections are placed at segl·seg rather than at length, so they follow
                        // the segment grid; for positive seg both values are the same.
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Connection(seg * segl, 0, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        break;
                    case ID_CONVECTOR:
                        // The body rectangle is inset by 0.01 on each depth side (depth − 0.02
                        // wide, starting at −depth/2 + 0.01), and the label point is placed at
                        // that same inset corner.
                        plan.Elements.Add(new Talrovel.Symbols.Elements.LabelPoint(0, 0, -depth / 2 + 0.01));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Connection(0, 0, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Connection(length, 0, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(0, 0, -depth / 2 + 0.01, length, depth - 0.02, 90, 0, 0, 0, 0));
                        // Fins are 0.05 apart, starting 0.1 from the left end and staying at least
                        // 0.1 from the right end. If (length − 0.2)/0.05 comes to 8, nine fins are
                        // drawn at x = 0.1, 0.15 … 0.5. The int cast truncates toward zero, so a
                        // quotient just under a whole number loses one fin. A length between 0.15
                        // and 0.2 still gives one fin, and anything shorter gives none.
                        int conlines = (int)((length - 0.2) / 0.05) + 1;
                        for (int i = 0; i < conlines; i++)
                        {
                            plan.Elements.Add(new Talrovel.Symbols.Elements.Line(0.1 + i * 0.05, 0, -depth / 2, 0.1 + i * 0.05, 0, depth / 2));
                        }
                        break;
                    case ID_COMPACTRADIATOR:
                        // The body starts at a fixed x = −0.05 whatever the length, so the return
                        // at x = 0 and the flow at x = 0.1 always sit near its left end. Unlike
                        // the types above, the two connections are separate and typed (Return,
                        // Flow), not one bifilar pair.
                        plan.Elements.Add(new Talrovel.Symbols.Elements.LabelPoint(-0.05, 0, -depth / 2));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(-0.05, 0, -depth / 2, length, depth, 90, 0, 0, 0, 0));
                        // Each 0.05 circle is offset by half its size from one of the two
                        // connection points; the second circle, at x 0.075, belongs to the flow
                        // connection at 0.1.
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Circle(-0.025, 0, -0.025, 0.05, 0.05, 90, 0, 0));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Connection(0, 0, 0, "RL", ConnectionType.Return, true, 0));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Connection(0.1, 0, 0, "VL", ConnectionType.Flow, true, 0));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Circle(0.075, 0, -0.025, 0.05, 0.05, 90, 0, 0));
                        // A fixed-size figure left of the body, independent of length: a 0.025 ×
                        // 0.05 rectangle at x −0.075, followed by five lines tracing from (−0.075,
                        // −0.025) out to x = −0.2 and back to (−0.075, +0.025). The T6 case draws
                        // the same figure shifted by −length/2 + 0.075.
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(-0.075, 0, -0.025, 0.025, 0.05, 90, 0, 0, 0, 0));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Line(-0.075, 0, -0.025, -0.100, 0, -0.050));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Line(-0.100, 0, -0.050, -0.200, 0, -0.025));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Line(-0.200, 0, -0.025, -0.200, 0, +0.025));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Line(-0.200, 0, +0.025, -0.100, 0, +0.050));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Line(-0.100, 0, +0.050, -0.075, 0, +0.025));
                        break;
                    case ID_T6RADIATOR:
                        // Places the label point at the body's left corner. The body starts at
                        // −length/2 + 0.05, so it spans to length/2 + 0.05 and is centred on x =
                        // 0.05, midway between the flow at 0 and the return at 0.1. For length 1.0
                        // it runs from −0.45 to 0.55.
                        plan.Elements.Add(new Talrovel.Symbols.Elements.LabelPoint(-length / 2 + 0.05, 0, -depth / 2));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Circle(-0.02, 0, -0.02, 0.04, 0.04, 90, 0, 0));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Circle(0.08, 0, -0.02, 0.04, 0.04, 90, 0, 0));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Connection(0.1, 0, 0, "RL", ConnectionType.Return, true, 0));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Connection(0, 0, 0, "VL", ConnectionType.Flow, true, 0));
                        // The connection circles and the connection elements are added before the
                        // body here, but the resulting set of elements is the same shape as in the
                        // other views.
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(-length / 2 + 0.05, 0, -depth / 2, length, depth, 90, 0, 0, 0, 0));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(-length / 2 + 0.025, 0, -0.025, 0.025, 0.05, 90, 0, 0, 0, 0));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Line(-length / 2 + 0.025, 0, -0.025, -length / 2, 0, -0.050));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Line(-length / 2, 0, -0.050, -length / 2 - 0.100, 0, -0.025));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Line(-length / 2 - 0.100, 0, -0.025, -length / 2 - 0.100, 0, +0.025));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Line(-length / 2 - 0.100, 0, +0.025, -length / 2, 0, +0.050));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Line(-length / 2, 0, +0.050, -length / 2 + 0.025, 0, +0.025));
                        break;
                    case ID_BATHROOMRADIATOR:
                        // Drawn from two 0.05 square end blocks, one around x = 0 and one ending
                        // at length − 0.025, joined by a 0.025-deep bar from 0.025 to length −
                        // 0.075. The second connection is placed at length − 0.05, not at length.
                        plan.Elements.Add(new Talrovel.Symbols.Elements.LabelPoint(-0.025, 0, -0.025));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Connection(0, 0, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Connection(length - 0.05, 0, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(-0.025, 0, -0.025, 0.05, 0.05, 90, 0, 0, 0, 0));
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(length - 0.075, 0, -0.025, 0.050, 0.050, 90, 0, 0, 0, 0));
                        // The bar's width of length − 0.1 is exactly the gap between the two end
                        // blocks. A length below 0.1 makes this width negative.
                        plan.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(0.025, 0, -0.0125, length - 0.1, 0.025, 90, 0, 0, 0, 0));
                        break;
                    // Floor heating is not drawn here; the freshly created "plan" graphic is
                    // replaced by whatever the library's FindGraphic returns for the named symbol.
                    // These lookups are chained directly, so a missing symbol or graphic in the
                    // library surfaces as an exception or a null return, not an empty graphic.
                    case ID_FLOORHEATING_OCCUPIEDAREA:
                        if (hsisurface.GraphicOccupiedArea.ToLower() == "meander")
                        {
                            plan = symlib.GetSymbol("FUSSBODEN_MEANDER").Graphics.FindGraphic("plan");
                        }
                        else
                        {
                            plan = symlib.GetSymbol("FUSSBODEN_BIFILAR").Graphics.FindGraphic("plan");
                        }
                        break;
                    case ID_FLOORHEATING_PERIPHERALAREA:
                        if (hsisurface.GraphicPeripheralArea.ToLower() == "meander")
                        {
                            plan = symlib.GetSymbol("FUSSBODEN_MEANDER").Graphics.FindGraphic("plan");
                        }
                        else
                        {
                            plan = symlib.GetSymbol("FUSSBODEN_BIFILAR").Graphics.FindGraphic("plan");
                        }
                        break;
                    case ID_FLOORHEATING_INTEGRATED_PERIPHERALAREA:
                        if (hsisurface.GraphicOccupiedArea.ToLower() == "meander")
                        {
                            plan = symlib.GetSymbol("FUSSBODEN_MEANDER_MIT_RAND").Graphics.FindGraphic("plan");
                        }
                        else
                        {
                            plan = symlib.GetSymbol("FUSSBODEN_BIFILAR_MIT_RAND").Graphics.FindGraphic("plan");
                        }
                        break;
                }
                return plan;
            }
        }
        /// <summary>
        /// Builds the front-view graphic named "schema" in the x–y plane (z is always 0), with
        /// height taking over the role that depth plays in Plan. The switch branches match Plan's,
        /// and so does the empty-graphic result for unknown types.
        /// </summary>
        public Graphic Schema
        {
            get
            {
                Graphic schema = new Graphic("schema");
                double depth = (double)hsisurface.GraphicDepth / 1000;
                double height = (double)hsisurface.GraphicHeight / 1000;
                double length = (double)hsisurface.GraphicLength / 1000;
                int seg = hsisurface.GraphicSegmentCount;
                switch (hsisurface.GraphicType.ToLower())
                {
                    case ID_PANELRADIATOR:
                        // The body starts 0.025 below y = 0 and is height tall, with the label
                        // point at its lower-left corner.
                        schema.Elements.Add(new Talrovel.Symbols.Elements.LabelPoint(0, -0.025, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(0, -0.025, 0, length, height, 0, 0, 0, 0, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Connection(0, 0, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        // Unlike the plan view, there are four connections: bottom (y = 0) and
                        // upper (y = height − 0.05) at both x = 0 and x = length.
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Connection(0, height - 0.05, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Connection(length, 0, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Connection(length, height - 0.05, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        break;
                    case ID_RADIATOR:
                        // The straight part of each segment is height − 0.1 tall; for example,
                        // height 0.6 gives segh = 0.5. The pointed ends then reach 0.05 below 0
                        // and 0.05 above segh, so the whole drawing spans −0.05 to 0.55.
                        double segw = length / seg;
                        double segh = height - 0.1;
                        for (int i = 0; i < seg; i++)
                        {
                            double width = i * segw;
                            // The sides run from −0.02 to segh + 0.02, and the four slanted lines
                            // meet at the segment midpoint at −0.05 and segh + 0.05. This mirrors
                            // the plan segment with depth swapped for segh.
                            schema.Elements.Add(new Talrovel.Symbols.Elements.Line(width + 0.01, -0.02, 0, width + 0.01, segh + 0.02, 0));
                            schema.Elements.Add(new Talrovel.Symbols.Elements.Line(width + segw - 0.01, -0.02, 0, width + segw - 0.01, segh + 0.02, 0));
                            schema.Elements.Add(new Talrovel.Symbols.Elements.Line(width + 0.01, -0.02, 0, width + segw / 2, -0.05, 0));
                            schema.Elements.Add(new Talrovel.Symbols.Elements.Line(width + segw - 0.01, -0.02, 0, width + segw / 2, -0.05, 0));
                            schema.Elements.Add(new Talrovel.Symbols.Elements.Line(width + 0.01, segh + 0.02, 0, width + segw / 2, segh + 0.05, 0));
                            schema.Elements.Add(new Talrovel.Symbols.Elements.Line(width + segw - 0.01, segh + 0.02, 0, width + segw / 2, segh + 0.05, 0));
                            // Between neighbours there are two 0.02 joints here, one around y = 0
                            // and one around y = segh, so n segments get 2(n−1) joint rectangles.
                            if (i < seg - 1)
                            {
                                schema.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(width + segw - 0.01, -0.01, 0, 0.02, 0.02, 0, 0, 0, 0, 0));
                                schema.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(width + segw - 0.01, segh - 0.01, 0, 0.02, 0.02, 0, 0, 0, 0, 0));
                            }
                        }
                        schema.Elements.Add(new Talrovel.Symbols.Elements.LabelPoint(0, -0.01, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(0, -0.01, 0, 0.01, 0.02, 0, 0, 0, 0, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(0, segh - 0.01, 0, 0.01, 0.02, 0, 0, 0, 0, 0));
                        // Four end pieces close the outer insets at both ends, bottom and top.
                        // Connections follow at the same four corners, (0, 0), (0, segh),
                        // (seg·segw, 0) and (seg·segw, segh).
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(segw * seg - 0.01, -0.01, 0, 0.01, 0.02, 0, 0, 0, 0, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(segw * seg - 0.01, segh - 0.01, 0, 0.01, 0.02, 0, 0, 0, 0, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Connection(0, 0, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Connection(0, segh, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Connection(seg * segw, 0, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Connection(seg * segw, segh, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        break;
                    case ID_CONVECTOR:
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Connection(0, 0, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Connection(length, 0, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        // The label point and the body both start 0.05 below y = 0.
                        schema.Elements.Add(new Talrovel.Symbols.Elements.LabelPoint(0, -0.05, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(0, -0.05, 0, length, height, 0, 0, 0, 0, 0));
                        int conlines = (int)((length - 0.2) / 0.05) + 1;
                        for (int i = 0; i < conlines; i++)
                        {
                            // Uses the same fin spacing and count as the plan view, but each fin
                            // runs vertically from y = height down to y = −0.1.
                            schema.Elements.Add(new Talrovel.Symbols.Elements.Line(0.1 + i * 0.05, height, 0, 0.1 + i * 0.05, -0.1, 0));
                        }
                        break;
                    case ID_COMPACTRADIATOR:
                        // The body starts at y = 0.025 here, leaving room for the 0.05 × 0.025
                        // connector block at y = 0 under the return connection.
                        schema.Elements.Add(new Talrovel.Symbols.Elements.LabelPoint(-0.05, 0.025, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(-0.05, 0.025, 0, length, height, 0, 0, 0, 0, 0));
                        // This rectangle has its origin at y = height and a negative height of
                        // −0.05. Its outline is the same fixed figure as in the plan view, turned
                        // into the vertical plane between height + 0.025 and height − 0.075.
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(-0.075, height, 0, 0.025, -0.050, 0, 0, 0, 0, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(-0.025, 0, 0, 0.05, 0.025, 0, 0, 0, 0, 0));
                        // Also has a negative height (−0.025), with its origin at y = 0.025 under
                        // the flow connection at x = 0.1.
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(0.075, 0.025, 0, 0.050, -0.025, 0, 0, 0, 0, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Line(-0.075, height, 0, -0.100, height + 0.025, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Line(-0.100, height + 0.025, 0, -0.200, height, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Line(-0.200, height, 0, -0.200, height - 0.050, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Line(-0.200, height - 0.050, 0, -0.100, height - 0.075, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Line(-0.100, height - 0.075, 0, -0.075, height - 0.050, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Connection(0, 0, 0, "RL", ConnectionType.Return, true, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Connection(0.1, 0, 0, "VL", ConnectionType.Flow, true, 0));
                        break;
                    case ID_T6RADIATOR:
                        // The T6 schema keeps the two connector blocks at x −0.025 and 0.075 and
                        // the centred body from Plan. The body starts at y = 0.025, above the
                        // blocks.
                        schema.Elements.Add(new Talrovel.Symbols.Elements.LabelPoint(-0.025, 0, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(-0.025, 0, 0, 0.05, 0.025, 0, 0, 0, 0, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(0.075, 0.025, 0, 0.05, -0.025, 0, 0, 0, 0, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Connection(0, 0, 0, "RL", ConnectionType.Return, true, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Connection(0.1, 0, 0, "VL", ConnectionType.Flow, true, 0));
                        // The body's x range is the same as in Plan, centred on x = 0.05 between
                        // the two connections.
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(-length / 2 + 0.05, 0.025, 0, length, height, 0, 0, 0, 0, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(-length / 2 + 0.025, height, 0, 0.025, -0.05, 0, 0, 0, 0, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Line(-length / 2 + 0.025, height, 0, -length / 2, height + 0.025, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Line(-length / 2, height + 0.025, 0, -length / 2 - 0.100, height, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Line(-length / 2 - 0.100, height, 0, -length / 2 - 0.100, height - 0.050, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Line(-length / 2 - 0.100, height - 0.050, 0, -length / 2, height - 0.075, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Line(-length / 2, height - 0.075, 0, -length / 2 + 0.025, height - 0.050, 0));
                        break;
                    case ID_BATHROOMRADIATOR:
                        schema.Elements.Add(new Talrovel.Symbols.Elements.LabelPoint(-0.025, 0, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(-0.025, 0, 0, 0.05, height, 0, 0, 0, 0, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(length - 0.075, 0, 0, 0.05, height, 0, 0, 0, 0, 0));
                        // One rail is drawn at each whole 0.1 step strictly inside the height.
                        // Height 0.5 gives bathlines = 5, and rails are centred at y 0.1, 0.2, 0.3
                        // and 0.4. Truncation means a height of 0.49 draws only three rails, and
                        // anything under 0.2 draws none.
                        int bathlines = (int)(height / 0.1);
                        for (int i = 1; i < bathlines; i++)
                        {
                            // Each rail is 0.02 tall, centred on its step (i·0.1 − 0.01), and
                            // spans x from 0.025 to length − 0.075, between the two full-height
                            // side bars.
                            schema.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(0.025, i * 0.1 - 0.01, 0, length - 0.100, 0.020, 0, 0, 0, 0, 0));
                        }
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Connection(0, 0, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        schema.Elements.Add(new Talrovel.Symbols.Elements.Connection(length - 0.05, 0, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        break;
                    // As in Plan, the floor-heating types take the library symbol's "schema"
                    // graphic instead of drawing one.
                    case ID_FLOORHEATING_OCCUPIEDAREA:
                        if (hsisurface.GraphicOccupiedArea.ToLower() == "meander")
                        {
                            schema = symlib.GetSymbol("FUSSBODEN_MEANDER").Graphics.FindGraphic("schema");
                        }
                        else
                        {
                            schema = symlib.GetSymbol("FUSSBODEN_BIFILAR").Graphics.FindGraphic("schema");
                        }
                        break;
                    case ID_FLOORHEATING_PERIPHERALAREA:
                        if (hsisurface.GraphicPeripheralArea.ToLower() == "meander")
                        {
                            schema = symlib.GetSymbol("FUSSBODEN_MEANDER").Graphics.FindGraphic("schema");
                        }
                        else
                        {
                            schema = symlib.GetSymbol("FUSSBODEN_BIFILAR").Graphics.FindGraphic("schema");
                        }
                        break;
                    case ID_FLOORHEATING_INTEGRATED_PERIPHERALAREA:
                        if (hsisurface.GraphicOccupiedArea.ToLower() == "meander")
                        {
                            schema = symlib.GetSymbol("FUSSBODEN_MEANDER_MIT_RAND").Graphics.FindGraphic("schema");
                        }
                        else
                        {
                            schema = symlib.GetSymbol("FUSSBODEN_BIFILAR_MIT_RAND").Graphics.FindGraphic("schema");
                        }
                        break;
                }
                return schema;
            }
        }
        /// <summary>
        /// Builds the graphic named "3D". For every drawn type it adds the same elements, with the
        /// same coordinates, as Plan, in the x–z plane with y = 0.
        /// </summary>
        public Graphic _3D
        {
            get
            {
                Graphic _3d = new Graphic("3D");
                double depth = (double)hsisurface.GraphicDepth / 1000;
                double height = (double)hsisurface.GraphicHeight / 1000;
                double length = (double)hsisurface.GraphicLength / 1000;
                int seg = hsisurface.GraphicSegmentCount;
                switch (hsisurface.GraphicType.ToLower())
                {
                    // The panel radiator 3D elements match the plan elements one for one; a change
                    // to one should normally be made to both.
                    case ID_PANELRADIATOR:
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.LabelPoint(0, 0, -depth / 2));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(0, 0, -depth / 2, length, depth, 90, 0, 0, 0, 0));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Connection(0, 0, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Connection(length, 0, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        break;
                    case ID_RADIATOR:
                        double segl = length / seg;
                        for (int i = 0; i < seg; i++)
                        {
                            double width = i * segl;
                            _3d.Elements.Add(new Talrovel.Symbols.Elements.Line(width + 0.01, 0, -depth / 2 + 0.03, width + 0.01, 0, depth / 2 - 0.03));
                            _3d.Elements.Add(new Talrovel.Symbols.Elements.Line(width + segl - 0.01, 0, -depth / 2 + 0.03, width + segl - 0.01, 0, depth / 2 - 0.03));
                            _3d.Elements.Add(new Talrovel.Symbols.Elements.Line(width + 0.01, 0, -depth / 2 + 0.03, width + segl / 2, 0, -depth / 2));
                            _3d.Elements.Add(new Talrovel.Symbols.Elements.Line(width + segl - 0.01, 0, -depth / 2 + 0.03, width + segl / 2, 0, -depth / 2));
                            _3d.Elements.Add(new Talrovel.Symbols.Elements.Line(width + 0.01, 0, depth / 2 - 0.03, width + segl / 2, 0, depth / 2));
                            _3d.Elements.Add(new Talrovel.Symbols.Elements.Line(width + segl - 0.01, 0, depth / 2 - 0.03, width + segl / 2, 0, depth / 2));
                            if (i < seg - 1)
                            {
                                _3d.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(width + segl - 0.01, 0, -0.01, 0.02, 0.02, 90, 0, 0, 0, 0));
                            }
                        }
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.LabelPoint(0, 0, -0.01));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(0, 0, -0.01, 0.01, 0.02, 90, 0, 0, 0, 0));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(segl * seg - 0.01, 0, -0.01, 0.01, 0.02, 90, 0, 0, 0, 0));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Connection(0, 0, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Connection(seg * segl, 0, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        break;
                    case ID_CONVECTOR:
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.LabelPoint(0, 0, -depth / 2 + 0.01));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Connection(0, 0, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Connection(length, 0, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(0, 0, -depth / 2 + 0.01, length, depth - 0.02, 90, 0, 0, 0, 0));
                        int conlines = (int)((length - 0.2) / 0.05) + 1;
                        for (int i = 0; i < conlines; i++)
                        {
                            _3d.Elements.Add(new Talrovel.Symbols.Elements.Line(0.1 + i * 0.05, 0, -depth / 2, 0.1 + i * 0.05, 0, depth / 2));
                        }
                        break;
                    case ID_COMPACTRADIATOR:
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.LabelPoint(-0.05, 0, -depth / 2));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(-0.05, 0, -depth / 2, length, depth, 90, 0, 0, 0, 0));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Circle(-0.025, 0, -0.025, 0.05, 0.05, 90, 0, 0));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Connection(0, 0, 0, "RL", ConnectionType.Return, true, 0));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Connection(0.1, 0, 0, "VL", ConnectionType.Flow, true, 0));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Circle(0.075, 0, -0.025, 0.05, 0.05, 90, 0, 0));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(-0.075, 0, -0.025, 0.025, 0.05, 90, 0, 0, 0, 0));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Line(-0.075, 0, -0.025, -0.100, 0, -0.050));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Line(-0.100, 0, -0.050, -0.200, 0, -0.025));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Line(-0.200, 0, -0.025, -0.200, 0, +0.025));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Line(-0.200, 0, +0.025, -0.100, 0, +0.050));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Line(-0.100, 0, +0.050, -0.075, 0, +0.025));
                        break;
                    // The elements here match the plan T6 elements, but the label point is added
                    // after the connections instead of first.
                    case ID_T6RADIATOR:
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Circle(-0.02, 0, -0.02, 0.04, 0.04, 90, 0, 0));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Circle(0.08, 0, -0.02, 0.04, 0.04, 90, 0, 0));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Connection(0.1, 0, 0, "RL", ConnectionType.Return, true, 0));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Connection(0, 0, 0, "VL", ConnectionType.Flow, true, 0));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.LabelPoint(-length / 2 + 0.05, 0, -depth / 2));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(-length / 2 + 0.05, 0, -depth / 2, length, depth, 90, 0, 0, 0, 0));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(-length / 2 + 0.025, 0, -0.025, 0.025, 0.05, 90, 0, 0, 0, 0));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Line(-length / 2 + 0.025, 0, -0.025, -length / 2, 0, -0.050));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Line(-length / 2, 0, -0.050, -length / 2 - 0.100, 0, -0.025));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Line(-length / 2 - 0.100, 0, -0.025, -length / 2 - 0.100, 0, +0.025));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Line(-length / 2 - 0.100, 0, +0.025, -length / 2, 0, +0.050));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Line(-length / 2, 0, +0.050, -length / 2 + 0.025, 0, +0.025));
                        break;
                    case ID_BATHROOMRADIATOR:
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.LabelPoint(-0.025, 0, -0.025));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Connection(0, 0, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Connection(length - 0.05, 0, 0, "VL;RL", ConnectionType.Bifilar, true, 0));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(-0.025, 0, -0.025, 0.05, 0.05, 90, 0, 0, 0, 0));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(length - 0.075, 0, -0.025, 0.050, 0.050, 90, 0, 0, 0, 0));
                        _3d.Elements.Add(new Talrovel.Symbols.Elements.Rectangle(0.025, 0, -0.0125, length - 0.1, 0.025, 90, 0, 0, 0, 0));
                        break;
                    // The floor-heating types fetch the library's "3D" graphic. The three branches
                    // use the same layout tests as the other getters, including
                    // GraphicOccupiedArea for the integrated type.
                    case ID_FLOORHEATING_OCCUPIEDAREA:
                        if (hsisurface.GraphicOccupiedArea.ToLower() == "meander")
                        {
                            _3d = symlib.GetSymbol("FUSSBODEN_MEANDER").Graphics.FindGraphic("3D");
                        }
                        else
                        {
                            _3d = symlib.GetSymbol("FUSSBODEN_BIFILAR").Graphics.FindGraphic("3D");
                        }
                        break;
                    case ID_FLOORHEATING_PERIPHERALAREA:
                        if (hsisurface.GraphicPeripheralArea.ToLower() == "meander")
                        {
                            _3d = symlib.GetSymbol("FUSSBODEN_MEANDER").Graphics.FindGraphic("3D");
                        }
                        else
                        {
                            _3d = symlib.GetSymbol("FUSSBODEN_BIFILAR").Graphics.FindGraphic("3D");
                        }
                        break;
                    case ID_FLOORHEATING_INTEGRATED_PERIPHERALAREA:
                        if (hsisurface.GraphicOccupiedArea.ToLower() == "meander")
                        {
                            _3d = symlib.GetSymbol("FUSSBODEN_MEANDER_MIT_RAND").Graphics.FindGraphic("3D");
                        }
                        else
                        {
                            _3d = symlib.GetSymbol("FUSSBODEN_BIFILAR_MIT_RAND").Graphics.FindGraphic("3D");
                        }
                        break;
                }
                return _3d;
            }
        }

        /// <summary>
        /// The values are lowercase because each switch compares them against
        /// GraphicType.ToLower(). A constant containing an upper-case letter would never match.
        /// </summary>
        private const string ID_PANELRADIATOR = "panelradiator";
        private const string ID_RADIATOR = "radiator";
        private const string ID_CONVECTOR = "convector";
        private const string ID_COMPACTRADIATOR = "compactradiator";
        private const string ID_T6RADIATOR = "t6";
        private const string ID_BATHROOMRADIATOR = "bathroomradiator";
        private const string ID_FLOORHEATING_OCCUPIEDAREA = "floorheating_occupiedarea";
        private const string ID_FLOORHEATING_PERIPHERALAREA = "floorheating_peripheralarea";
        private const string ID_FLOORHEATING_INTEGRATED_PERIPHERALAREA = "floorheating_integratedarea";

        /// <summary>
        /// Used only by the floor-heating branches, which look up stored symbols by name instead of
        /// drawing them.
        /// </summary>
        private SymbolLib symlib;
        /// <summary>
        /// The only data source: type, dimensions, segment count, area layouts, ID and description
        /// are all read from here on every getter call.
        /// </summary>
        private Talrovel.HSI.HSISurface hsisurface;
        System.Globalization.CultureInfo cu = new System.Globalization.CultureInfo("en-US");

        /// <summary>
        /// Only stores both references, without checks or copies. A null surface shows up later as
        /// an exception in whichever getter runs first, and a null library only when a
        /// floor-heating type is built.
        /// </summary>
        public HSBuilder(Talrovel.HSI.HSISurface surface, SymbolLib symlib)
        {
            this.hsisurface = surface;
            this.symlib = symlib;
        }

        /// <summary>
        /// Assembles the full symbol. Class is evaluated while building the Symbol, and then each
        /// of the three getters is run once to add its graphic.
        /// </summary>
        public Symbol GetSymbol()
        {
            // The ID and description come straight from the surface, and the class string from the
            // Class mapping; for an unknown type that class string is empty.
            Symbol sym = new Symbol(hsisurface.InternalID, 1, hsisurface.Description, this.Class, "VL;RL", "specifictrade;userrotate", null, true, true);
            // The graphics are added in plan, schema, 3D order, each built fresh by its getter at
            // this point.
            sym.Graphics.Add(this.Plan);
            sym.Graphics.Add(this.Schema);
            sym.Graphics.Add(this._3D);
            return sym;
        }
    }
}
