/*
 * Draws a pump diagram with pressure on the vertical axis and volume flow on the horizontal axis,
 * either onto a caller's Graphics or into a new white bitmap. Paint first works out the axis
 * maxima from the pump's curve data and its set and actual values. It then fixes the plot
 * rectangle and the scale factors in fields, which GetPos reads to turn every (volume, pressure)
 * pair into pixels. On that grid it draws the characteristic or constant-pressure curves for the
 * pump mode, and optionally the system curve and the actual operating point. The set point is
 * always drawn as a red marker. If there is no pump, or the boiler's DCS data is neither simulated
 * nor running while the net line is requested, only a centred no-data text is drawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Talrovel.SimulationBase.Properties;
using Talrovel.SimulationBase.Pumps.Pumps;
using Talrovel.SimulationBase.Symbols;

namespace Talrovel.SimulationBase
{
    class DCSPumpPictureCreator
    {
        /// <summary>
        /// Pump whose curves, set values and actual values are plotted; given once in the
        /// constructor.
        /// </summary>
        private Pump pump;
        /// <summary>
        /// Upper pressure bound of the axis, rounded up to a multiple of 100 in Paint.
        /// </summary>
        private double MaxP;
        /// <summary>
        /// Upper volume bound of the axis, rounded up to a multiple of 500 in Paint.
        /// </summary>
        private double MaxV;
        /// <summary>
        /// Plot rectangle in pixels; Paint sets it before any call to GetPos.
        /// </summary>
        private Rectangle diagrammArea;
        private SizeF scale;
        /// <summary>
        /// Pixels per volume unit; with factorP it is only valid after Paint has set MaxV, MaxP and
        /// diagrammArea.
        /// </summary>
        private double factorV;
        private double factorP;

        public DCSPumpPictureCreator(Pump pump)
        {
            this.pump = pump;
        }

        /// <summary>
        /// Maps a volume v and a pressure p to pixels, flipping y so that pressure grows upward.
        /// Example: with X=60, Y=30, Height=220 and MaxP=500, factorP is 0.44, so p=250 lands at y
        /// = 30+220-110 = 140.
        /// </summary>
        private Point GetPos(double v, double p)
        {
            int pos_x = diagrammArea.X + (int)(v * factorV);
            int pos_y = diagrammArea.Y + diagrammArea.Height - (int)(p * factorP);
            return new Point(pos_x, pos_y);
        }

        /// <summary>
        /// Returns a bitmap of the requested size, filled white and then drawn by Paint; the caller
        /// owns it.
        /// </summary>
        public Bitmap CreateBitmap(Size size, bool showNetLine)
        {
            Bitmap bmp = new Bitmap(size.Width, size.Height);
            Graphics g = Graphics.FromImage(bmp);
            g.FillRectangle(Brushes.White, new Rectangle(0, 0, size.Width, size.Height));
            Paint(g, size, showNetLine);
            return bmp;
        }

        public void Paint(Graphics g, Size size, bool showNetLine)
        {
            // When pump is null the whole condition is true by short-circuit, so pump is never
            // dereferenced on this branch.
            if (pump == null || !pump.Section.Boiler.DCSData.IsSimulated && !pump.Section.Boiler.DCSData.SimulationRunning && showNetLine)
            {
                Font noDataFont = new Font("Arial", 8f);
                string strNoData = Resources.PictureCreator_NoData;
                SizeF sizeNoDataString = g.MeasureString(strNoData, noDataFont);
                g.DrawString(strNoData, noDataFont, Brushes.Firebrick, size.Width / 2 - sizeNoDataString.Width / 2, size.Height / 2 - sizeNoDataString.Height / 2);
            }
            else
            {
                // The pressure maximum is the highest H on the max-level curve, raised to PSoll or
                // DeltaP if either is larger.
                MaxP = 0;
                List<Pumps.Pumps.PumpCurveItem> curve = null;
                if (pump.DBPump != null)
                {
                    curve = pump.MaxLevel.Curve;
                    foreach (Pumps.Pumps.PumpCurveItem item in curve)
                    {
                        if (item.H > MaxP)
                        {
                            MaxP = item.H;
                        }
                    }
                }
                if (pump.PSoll > MaxP) MaxP = pump.PSoll;
                if (pump.DeltaP > MaxP) MaxP = pump.DeltaP;

                // Rounds down to a hundred and adds 100, which always leaves headroom: 437 becomes
                // 500 and 400 also becomes 500.
                MaxP = ((int)(MaxP / 100)) * 100 + 100;

                MaxV = 0;
                if (pump.DBPump != null)
                {
                    foreach (Pumps.Pumps.PumpCurveItem item in curve)
                    {
                        if (item.Q > MaxV)
                        {
                            MaxV = item.Q;
                        }
                    }
                }
                if (pump.VSoll > MaxV) MaxV = pump.VSoll;
                if (pump.V > MaxV) MaxV = pump.V;

                // Same headroom rule in steps of 500: 1230 becomes 1000+500 = 1500.
                MaxV = ((int)(MaxV / 500)) * 500 + 500;

                // Leaves margins of 60 px on the left for pressure labels, 30 on top for the
                // caption, 20 on the right and 50 at the bottom for volume labels.
                diagrammArea = new Rectangle(60, 30, size.Width - 80, size.Height - 80);

                scale = new SizeF(diagrammArea.Width, diagrammArea.Height);

                factorV = scale.Width / MaxV;
                factorP = scale.Height / MaxP;

                Font captionFont = new Font("Arial", 8f);
                Font labelFont = new Font("Arial", 10f, FontStyle.Italic);

                string caption = pump.Description;
                SizeF sizeCaption = g.MeasureString(caption, labelFont);
                g.DrawString(caption, labelFont, Brushes.Black, diagrammArea.X + diagrammArea.Width / 2 - sizeCaption.Width / 2, 6);

                // Aims for roughly one grid line per 25 px, then rounds the step up to the next
                // hundred. Example: Height 300 gives 12 slots, and 500/12 ≈ 41.7 becomes a step of
                // 100.
                double dy = MaxP / (diagrammArea.Height / 25);
                dy = ((int)(dy / 100)) * 100 + 100;
                if (dy > 0)
                {
                    for (double p = 0; p <= MaxP; p += dy)
                    {
                        g.DrawLine(Pens.Silver, GetPos(0, p), GetPos(MaxV, p));
                        string vs = string.Format("{0:0}", p);
                        sizeCaption = g.MeasureString(vs, captionFont);
                        Point pos = GetPos(0, p);
                        g.DrawString(vs, captionFont, Brushes.Black, pos.X - 5 - sizeCaption.Width, pos.Y - sizeCaption.Height / 2);
                    }
                }

                // The transform is saved so that only the pressure label is drawn rotated.
                Matrix old = g.Transform;
                string strP = Resources.DCSPumpPictureCreator_Pressure;
                SizeF sizeStrP = g.MeasureString(strP, labelFont);
                g.RotateTransform(270);
                // After a 270° rotation, drawing x runs along negative screen y. The negative x
                // centres the label vertically on the plot, and y=10 keeps it 10 px in from the
                // left edge.
                g.DrawString(strP, labelFont, Brushes.Black, (-diagrammArea.Y - diagrammArea.Height / 2 - sizeStrP.Width / 2), 10);
                g.Transform = old;

                string strV = Resources.DCSPumpPictureCreator_Volume;
                SizeF sizeStrV = g.MeasureString(strV, labelFont);
                g.DrawString(strV, labelFont, Brushes.Black, diagrammArea.X + diagrammArea.Width / 2 - sizeStrV.Width / 2, diagrammArea.Y + diagrammArea.Height + 30);

                // Vertical grid step, aiming for one line per 50 px and rounded up to a hundred
                // like the pressure step.
                double dx = MaxV / (diagrammArea.Width / 50);
                dx = ((int)(dx / 100)) * 100 + 100;

                if (dx > 0)
                {
                    for (double q = 0; q <= MaxV; q += dx)
                    {
                        g.DrawLine(Pens.Silver, GetPos(q, 0), GetPos(q, MaxP));
                        string vq = string.Format("{0:0}", q);
                        sizeCaption = g.MeasureString(vq, captionFont);
                        Point pos = GetPos(q, 0);
                        g.DrawString(vq, captionFont, Brushes.Black, pos.X - sizeCaption.Width / 2, pos.Y + 10);
                    }
                }
                
                g.DrawRectangle(Pens.Black, diagrammArea);

                Point p1;
                Pen penChar = new Pen(Brushes.Green, 2);
                Pen penMinMaxChar = new Pen(Brushes.Red, 2);
                Pen penDesignPoint = new Pen(Brushes.Black, 2);

                // Only the two modes below draw curves; other pump modes get just the grid, the
                // markers and the optional net line.
                switch (pump.PumpMode)
                {
                    // Draws the current level's curve segment by segment: red outside the
                    // MinVolume..MaxVolume band, green inside it.
                    case PumpMode.CharacteristicLine:
                        if (pump.Level.Curve.Count > 0)
                        {
                            p1 = GetPos(pump.Level.Curve[0].Q, pump.Level.Curve[0].H);
                            for (int i = 1; i < pump.Level.Curve.Count; i++)
                            {
                                Point p2 = GetPos(pump.Level.Curve[i].Q, pump.Level.Curve[i].H);
                                if (pump.Level.Curve[i].Q <= pump.Level.MinVolume && pump.Level.Curve[i - 1].Q <= pump.Level.MinVolume)
                                {
                                    g.DrawLine(penMinMaxChar, p1, p2);
                                }
                                if (pump.Level.Curve[i].Q >= pump.Level.MaxVolume && pump.Level.Curve[i - 1].Q >= pump.Level.MaxVolume)
                                {
                                    g.DrawLine(penMinMaxChar, p1, p2);
                                }
                                if (pump.Level.Curve[i].Q <= pump.Level.MaxVolume && pump.Level.Curve[i - 1].Q >= pump.Level.MinVolume)
                                {
                                    g.DrawLine(penChar, p1, p2);
                                }

                                // A segment crossing MinVolume is split at the crossing by linear
                                // interpolation. Example: points (100,400) and (300,300) with
                                // MinVolume 200 give slope -0.5 and a split at H = 400+100·(-0.5)
                                // = 350, red before it and green after.
                                if (pump.Level.Curve[i].Q >= pump.Level.MinVolume && pump.Level.Curve[i - 1].Q <= pump.Level.MinVolume)
                                {
                                    double mb = (pump.Level.Curve[i].H - pump.Level.Curve[i - 1].H) / (pump.Level.Curve[i].Q - pump.Level.Curve[i - 1].Q);
                                    Point pm = GetPos(pump.Level.MinVolume, pump.Level.Curve[i - 1].H + (pump.Level.MinVolume - pump.Level.Curve[i - 1].Q) * mb);

                                    g.DrawLine(penMinMaxChar, p1, pm);
                                    g.DrawLine(penChar, pm, p2);
                                }
                                // Same split at MaxVolume, green before the crossing and red after
                                // it.
                                if (pump.Level.Curve[i].Q >= pump.Level.MaxVolume && pump.Level.Curve[i - 1].Q <= pump.Level.MaxVolume)
                                {
                                    double mb = (pump.Level.Curve[i].H - pump.Level.Curve[i - 1].H) / (pump.Level.Curve[i].Q - pump.Level.Curve[i - 1].Q);
                                    Point pm = GetPos(pump.Level.MaxVolume, pump.Level.Curve[i - 1].H + (pump.Level.MaxVolume - pump.Level.Curve[i - 1].Q) * mb);

                                    g.DrawLine(penChar, p1, pm);
                                    g.DrawLine(penMinMaxChar, pm, p2);
                                }

                                p1 = p2;
                            }
                        }
                        break;
                    case PumpMode.DeltaPConstant:
                        // The pump has database curves, so the band between the min-level and
                        // max-level curves is shaded.
                        if (pump.DBPump != null)
                        {
                            List<Point> curvePoints = new List<Point>();
                            for (int i = 0; i < pump.MaxLevel.Curve.Count; i++)
                            {
                                curvePoints.Add(GetPos(pump.MaxLevel.Curve[i].Q, pump.MaxLevel.Curve[i].H));
                            }
                            // The min-level curve is appended in reverse so that the points run
                            // around the band and close the polygon.
                            for (int i = pump.MinLevel.Curve.Count - 1; i >= 0; i--)
                            {
                                curvePoints.Add(GetPos(pump.MinLevel.Curve[i].Q, pump.MinLevel.Curve[i].H));
                            }

                            // Alpha 60 keeps the band translucent so that grid lines show through.
                            g.FillPolygon(new SolidBrush(Color.FromArgb(60, Color.Firebrick)), curvePoints.ToArray());
                            curvePoints.Clear();

                            for (int i = 0; i < pump.MinLevel.Curve.Count; i++)
                            {
                                curvePoints.Add(GetPos(pump.MinLevel.Curve[i].Q, pump.MinLevel.Curve[i].H));
                            }
                            g.DrawLines(penDesignPoint, curvePoints.ToArray());
                            curvePoints.Clear();

                            for (int i = 0; i < pump.MaxLevel.Curve.Count; i++)
                            {
                                curvePoints.Add(GetPos(pump.MaxLevel.Curve[i].Q, pump.MaxLevel.Curve[i].H));
                            }
                            g.DrawLines(penDesignPoint, curvePoints.ToArray());
                            curvePoints.Clear();

                            // Builds the operating line: min-level points down to the first one at
                            // or below DeltaP, a horizontal run at DeltaP between both curves,
                            // then max-level points below DeltaP.
                            for (int i = 0; i < pump.MinLevel.Curve.Count; i++)
                            {
                                if (pump.MinLevel.Curve[i].H > pump.DeltaP)
                                {
                                    curvePoints.Add(GetPos(pump.MinLevel.Curve[i].Q, pump.MinLevel.Curve[i].H));
                                }
                                else
                                {
                                    break;
                                }
                            }
                            // GetQ is used to find each curve's volume at pressure DeltaP for the
                            // ends of the horizontal run.
                            curvePoints.Add(GetPos(pump.MinLevel.GetQ(pump.DeltaP), pump.DeltaP));
                            curvePoints.Add(GetPos(pump.MaxLevel.GetQ(pump.DeltaP), pump.DeltaP));
                            for (int i = 0; i < pump.MaxLevel.Curve.Count; i++)
                            {
                                if (pump.MaxLevel.Curve[i].H < pump.DeltaP)
                                {
                                    curvePoints.Add(GetPos(pump.MaxLevel.Curve[i].Q, pump.MaxLevel.Curve[i].H));
                                }
                            }
                            try
                            {
                                // Any exception from drawing the operating line is ignored, so the
                                // rest of the diagram is still drawn.
                                g.DrawLines(penChar, curvePoints.ToArray());
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            // Without database curves the constant pressure is shown as a line
                            // across the full volume range.
                            g.DrawLine(penChar, GetPos(0, pump.DeltaP), GetPos(MaxV, pump.DeltaP));
                        }

                        Font penDeltaPFont = new Font("Arial", 8f, FontStyle.Bold);
                        string penDeltaP = string.Format("{0:0} hPa", pump.DeltaP);
                        SizeF sizePenDeltaP = g.MeasureString(penDeltaP, penDeltaPFont);
                        Point pr = GetPos(0, pump.DeltaP);
                        // Places the value label just above the DeltaP line, but clamps it so it
                        // stays inside the top edge of the plot.
                        int py = (int)(pr.Y - sizePenDeltaP.Height);
                        if (py < diagrammArea.Y)
                        {
                            py = diagrammArea.Y;
                        }
                        g.DrawString(penDeltaP, penDeltaPFont, Brushes.Black, diagrammArea.X + 5, py);
                        break;
                }

                if (showNetLine)
                {
                    // The opening pressure of the net line is the highest pOpen of the boiler's
                    // flowpaths, and never below 0.
                    double pOpen = 0;
                    foreach (Flowpath fp in pump.Section.Boiler.Flowpathes)
                    {
                        pOpen = Math.Max(pOpen, fp.pOpen);
                    }

                    // Clips to the plot so the parabola stops at the frame. The clip stays set on
                    // g for the markers drawn after it.
                    g.Clip = new Region(diagrammArea);
                    double q = 0;
                    double h = pOpen;
                    p1 = GetPos(q, h);
                    // Steps in volume by 20 and stops once pressure reaches MaxP or volume reaches
                    // MaxV.
                    while (h < MaxP && q < MaxV)
                    {
                        q += 20;
                        if (pump.V != 0)
                        {
                            // A parabola from (0, pOpen) through the operating point (V, P).
                            // Example: pOpen 100, V 1000 and P 400 give h = 0.25·300+100 = 175 at
                            // q = 500.
                            h = Math.Pow(q / pump.V, 2) * (pump.P - pOpen) + pOpen;
                        }
                        else
                        {
                            // With zero actual flow the curve cannot be scaled, so it stays flat
                            // at pOpen.
                            h = pOpen;
                        }
                        Point p2 = GetPos(q, h);
                        g.DrawLine(Pens.Navy, p1, p2);
                        p1 = p2;
                    }
                }

                // A 6×6 red square centred on the set point (VSoll, PSoll).
                Point pointPressureAndVolumeShould = GetPos(pump.VSoll, pump.PSoll);

                g.FillRectangle(Brushes.Red, pointPressureAndVolumeShould.X - 3, pointPressureAndVolumeShould.Y - 3, 6, 6);

                if (showNetLine)
                {
                    // A blue square for the actual operating point (V, P), which is also the point
                    // the net line passes through.
                    Point pointPressureAndVolume = GetPos(pump.V, pump.P);
                    g.FillRectangle(Brushes.Blue, pointPressureAndVolume.X - 3, pointPressureAndVolume.Y - 3, 6, 6);
                }
            }
        }
    }
}
