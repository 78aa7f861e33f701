/*
 * Draws a temperature-over-length chart for a flow splitter's chain of sections. The chart has a
 * shaded target band, temperature and length grids with labels, each section's temperature curve
 * laid end to end, and a marker at each section end. PaintThermLine derives the axis ranges and
 * scale factors into fields, and GetThermLinePos reads them, so positions are only valid after
 * PaintThermLine has set them. CreateThermLineBitmap wraps the painting in a new white bitmap of
 * the requested size.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using System.Windows.Forms;

using DCSInterfaces;
using Talrovel.SimulationBase.Symbols;


namespace Talrovel.SimulationBase
{
    #region Thermleiste

    internal class DCSBranchTempPictureCreator
    {
        private FlowSplitter branch; 
        /// <summary>
        /// Axis limits and scale factors are recomputed on every paint and are not valid before the
        /// first one.
        /// </summary>
        private double MaxT;
        private double MinT;
        private double MaxL;

        public DCSBranchTempPictureCreator(FlowSplitter branch)
        {
            this.branch = branch;
        }
        private Rectangle diagrammArea;
        private SizeF scale;
        

        private double factorL;
        private double factorT;

        /// <summary>
        /// Maps a length and temperature to a pixel, with temperature growing upward. Example: area
        /// Y 30, height 220, MinT 40, factorT 8.8 puts 50 °C at 30 + 220 - 88 = 162. Only negative
        /// y values are clamped.
        /// </summary>
        private Point GetThermLinePos(double l, double t)
        {

            int x = diagrammArea.X + (int)(l * factorL);
            int y = diagrammArea.Y + diagrammArea.Height - (int)((t - MinT) * factorT);
            if(y < 0) y = 0;
            return new Point(x, y);
        }
        
        public Bitmap CreateThermLineBitmap(Size size)
        {
            Bitmap retVal = new Bitmap(size.Width, size.Height);

            Graphics g = Graphics.FromImage(retVal);

            g.FillRectangle(Brushes.White, new Rectangle(0,0,size.Width, size.Height));

            PaintThermLine(g, size);

            return retVal;
        }

        public void PaintThermLine(Graphics g, Size size)
        {
            // Shows a centred "no data" text when there is no branch, no boiler, or the data is
            // neither simulated nor currently simulating.
            if (branch == null || branch.Section.Boiler == null || (!branch.Section.Data.IsSimulated && !branch.Section.Data.SimulationRunning))
            {
                Font f = new Font("Arial", 8f);
                string text = Properties.Resources.PictureCreator_NoData;
                SizeF textSize = g.MeasureString(text, f);

                g.DrawString(text, f, Brushes.Firebrick, size.Width / 2 - textSize.Width / 2, size.Height / 2 - textSize.Height / 2);
            }
            else
            {
                // MaxT goes to the next multiple of 5 strictly above the first section's T (61.3
                // and 60 both give 65), and MinT to the multiple of 5 below the last section's Tww
                // minus 5 (52.7 gives 45).
                MaxT = branch.Sections[0].T;
                MaxT = (int)(MaxT / 5) * 5 + 5;
                MinT = branch.Sections[branch.Sections.Count - 1].Tww;
                MinT = (int)(MinT / 5) * 5 - 5;

                MaxL = 0;
                foreach (Section s in branch.Sections)
                {
                    MaxL = MaxL + s.Length;
                }
                if (MinT < 0) { MinT = 0; }
                // Total length is rounded to the next multiple of 10 strictly above, so 123 m
                // gives a 130 m axis.
                MaxL = (int)(MaxL / 10) * 10 + 10;


                // Leaves 60 px on the left and 30 px on top for labels, and 20 px on the right and
                // 50 px at the bottom.
                diagrammArea = new Rectangle(60, 30, size.Width - 80, size.Height - 80);


                scale = new SizeF((float)diagrammArea.Width, (float)diagrammArea.Height);
                
                factorL = scale.Width / MaxL;
                factorT = scale.Height / (MaxT - MinT);

                Font f = new Font("Arial", 8f);
                Font fi = new Font("Arial", 10f, FontStyle.Italic);

                string title = Properties.Resources.DCSBranchTempPictureCreator_Title;
                SizeF textSize = g.MeasureString(title, fi);
                g.DrawString(title, fi, Brushes.Black, diagrammArea.X + diagrammArea.Width / 2 - textSize.Width / 2, 6);

                // Zielzone einzeichnen
                if(branch.Section.Data.Mode != DCSDataMode.Disinfect)
                {                    
                    Point start = GetThermLinePos(0, Math.Min(this.MaxT, this.branch.Section.Boiler.Tww));
                    Point stop = GetThermLinePos(MaxL, Math.Max(this.MinT, this.branch.Section.Boiler.Tww - this.branch.Section.Data.MaxTempDiff));
                    Rectangle target = new Rectangle(start, new Size(stop.X - start.X, stop.Y - start.Y));
                    g.FillRectangle(Brushes.LightGreen, target);
                }
                else
                {
                    Point start = GetThermLinePos(0, MaxT);
                    Point stop = GetThermLinePos(MaxL, Math.Max(70, MinT));
                    Rectangle target = new Rectangle(start, new Size(stop.X - start.X, stop.Y - start.Y));
                    g.FillRectangle(Brushes.LightGreen, target);
                }

                // Aims for one temperature grid line per 25 px, rounded up to an even step. A 25 K
                // range over 220 px gives 220/25 = 8 lines, 3.125 K, and a 4 K step.
                double delta = (MaxT - MinT) / (diagrammArea.Height / 25);
                delta = (int)(delta / 2) * 2 + 2;

                if (delta > 0)
                {
                    // Rasterlinien für Temperatur
                    for (double t = MinT; t <= MaxT; t = t + delta)
                    {
                        g.DrawLine(Pens.Silver, GetThermLinePos(0, t), GetThermLinePos(MaxL, t));

                        string s = string.Format("{0:0}", t);
                        textSize = g.MeasureString(s, f);

                        Point p = GetThermLinePos(0, t);
                        g.DrawString(s, f, Brushes.Black, p.X - 5 - textSize.Width, p.Y - textSize.Height / 2);
                    }
                }

                Matrix oldTrafo = g.Transform;
                // Beschriftung Temperatur
                string sTemp = Properties.Resources.DCSBranchTempPictureCreator_Temp;
                textSize = g.MeasureString(sTemp, fi);
                // The rotation turns the label to read bottom-to-top along the left edge; the
                // earlier transform is restored straight after.
                g.RotateTransform(270);
                g.DrawString(sTemp, fi, Brushes.Black, -diagrammArea.Y - diagrammArea.Height / 2 - textSize.Width / 2, 10);
                g.Transform = oldTrafo;

                // Beschriftung Länge
                string sLength = Properties.Resources.DCSBranchTempPictureCreator_Length;
                textSize = g.MeasureString(sLength, fi);
                g.DrawString(sLength, fi, Brushes.Black, diagrammArea.X + diagrammArea.Width / 2 - textSize.Width / 2, diagrammArea.Y + diagrammArea.Height + 30);

                // Length grid lines aim for one per 50 px, rounded to the next multiple of 10
                // strictly above.
                delta = MaxL / (diagrammArea.Width / 50);
                delta = (int)(delta / 10) * 10 + 10;

                // Rasterlinien für Länge
                if (delta > 0)
                {
                    for (double l = 0; l <= MaxL; l = l + delta)
                    {
                        g.DrawLine(Pens.Silver, GetThermLinePos(l, MinT), GetThermLinePos(l, MaxT));

                        string s = string.Format("{0:0}", l);
                        textSize = g.MeasureString(s, f);

                        Point p = GetThermLinePos(l, MinT);
                        g.DrawString(s, f, Brushes.Black, p.X - textSize.Width / 2, p.Y + 10);
                    }
                }

                g.DrawRectangle(Pens.Black, diagrammArea);

                // Kurvenzeichnung
                g.Clip = new Region(diagrammArea);

                double l1 = 0d;

                Point pos1 = GetThermLinePos(l1, branch.Sections[0].T);

                double TBelow = Math.Round(this.branch.Section.Boiler.Tww - this.branch.Section.Data.MaxTempDiff);

                Bitmap arrowBitmap = Properties.Resources.Arrow_T;
                arrowBitmap.MakeTransparent(Color.White);

                // Curve keys are offsets within each section, so l1 adds up the preceding section
                // lengths. pos1 carries over between sections so the curve stays continuous. TWW
                // sections are drawn red and others purple, with a wide silver underlay where a
                // section has an inliner.
                foreach (Section section in branch.Sections)
                {
                    KeyValueList tempLine = section.TempLine;
                    foreach (KeyValue line in tempLine)
                    {
                        Point pos2 = GetThermLinePos(l1 + line.Key, line.Value);

                        Pen pen = null;
                        if (section.Layer == SectionLayer.TWW)
                        {
                            pen = new Pen(Color.Red, 2);
                        }
                        else
                        {
                            pen = new Pen(Color.Purple, 2);
                        }

                        if (section.Inliner != null)
                        {
                            g.DrawLine(new Pen(Color.Silver, 10), pos1, pos2);
                        }

                        g.DrawLine(pen, pos1, pos2);
                        pos1 = pos2;
                    }
                    l1 = l1 + section.Length;
                }

                l1 = 0;
                // Puts a 6 px square at each section end at that section's Tww. It is drawn
                // firebrick when the rounded value is below the rounded lower limit, except in
                // disinfect mode.
                foreach (Section section in branch.Sections)
                {
                    l1 = l1 + section.Length;
                    Point pos2 = GetThermLinePos(l1, section.Tww);

                    Pen pen = null;
                    if (Math.Round(section.Tww) < TBelow && this.branch.Section.Data.Mode != DCSDataMode.Disinfect)
                    {
                        pen = Pens.Firebrick;
                    }
                    else
                    {
                        pen = Pens.Black;
                    }

                    g.DrawRectangle(pen, pos2.X - 3, pos2.Y - 3, 6, 6);
                }
            }
        }
    }

    #endregion
}
