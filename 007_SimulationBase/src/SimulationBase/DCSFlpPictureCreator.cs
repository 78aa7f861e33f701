/*
 * Draws two diagrams of a flow path over its running length: temperature and accumulated pressure
 * loss. Each can be drawn onto a given Graphics or onto a new bitmap. Each Paint method first lets
 * PaintNoData draw a notice and stop. It then sets MinY and MaxY and calls PaintAxes, which
 * derives the plot rectangle and both scale factors from those fields. Only after that can GetPos
 * map values to pixels. All scaling lives in shared fields, so this order must hold for every
 * drawing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using DCSInterfaces;
using Talrovel.SimulationBase.Properties;

namespace Talrovel.SimulationBase
{
    #region Temperatur- und Druckverlauf eines Fließwegs

    /// <summary>
    /// Zeichnet den Temperatur- und den Druckverlauf eines Fließwegs über seine Länge.
    /// </summary>
    internal class DCSFlpPictureCreator
    {
        private Flowpath flowpath;
        /// <summary>
        /// Y-axis range; each Paint method sets it before PaintAxes reads it.
        /// </summary>
        private double MinY;
        private double MaxY;
        /// <summary>
        /// Right end of the X axis: the flow path length rounded up with headroom.
        /// </summary>
        private double MaxL;
        private Rectangle diagrammArea;
        /// <summary>
        /// Pixels per length unit and per Y unit, computed in PaintAxes.
        /// </summary>
        private double factorL;
        private double factorY;

        public DCSFlpPictureCreator(Flowpath flowpath)
        {
            this.flowpath = flowpath;
        }

        /// <summary>
        /// Y is inverted because screen Y grows downwards. For example, with an area at Y 30 and
        /// height 420, MinY 40 and factorY 10, a value of 50 lands at 30 + 420 - 100 = 350. Values
        /// far above MaxY are held at the top edge. X is not clamped.
        /// </summary>
        private Point GetPos(double l, double y)
        {
            int px = diagrammArea.X + (int)(l * factorL);
            int py = diagrammArea.Y + diagrammArea.Height - (int)((y - MinY) * factorY);
            if (py < 0) py = 0;
            return new Point(px, py);
        }

        public Bitmap CreateThermLineBitmap(Size size)
        {
            // A new Bitmap starts fully transparent, hence the white fill. The caller owns the
            // returned bitmap.
            Bitmap bmp = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.FillRectangle(Brushes.White, new Rectangle(0, 0, size.Width, size.Height));
                PaintThermLine(g, size);
            }
            return bmp;
        }

        public Bitmap CreatePressureLineBitmap(Size size)
        {
            Bitmap bmp = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.FillRectangle(Brushes.White, new Rectangle(0, 0, size.Width, size.Height));
                PaintPressureLine(g, size);
            }
            return bmp;
        }

        private bool PaintNoData(Graphics g, Size size)
        {
            // Drawing goes ahead only with sections and a finished or running simulation. This
            // check also guards the Sections[0] access in PaintThermLine.
            if (flowpath != null && flowpath.Sections.Count > 0 && (flowpath.Data.IsSimulated || flowpath.Data.SimulationRunning))
                return false;

            using (Font font = new Font("Arial", 8))
            {
                string text = Resources.PictureCreator_NoData;
                SizeF ts = g.MeasureString(text, font);
                g.DrawString(text, font, Brushes.Firebrick, size.Width / 2 - ts.Width / 2, size.Height / 2 - ts.Height / 2);
            }
            return true;
        }

        /// <summary>
        /// Achsen, Raster und Beschriftung.
        /// </summary>
        private void PaintAxes(Graphics g, Size size, string title, string yText, double yStep)
        {
            // Rounds down to tens, then adds 10: 47.3 becomes 50, and exactly 50 becomes 60.
            MaxL = (int)(flowpath.Length / 10) * 10 + 10;
            diagrammArea = new Rectangle(60, 30, size.Width - 80, size.Height - 80);
            factorL = diagrammArea.Width / MaxL;
            factorY = diagrammArea.Height / (MaxY - MinY);

            using (Font font = new Font("Arial", 8))
            using (Font fontb = new Font("Arial", 10, FontStyle.Italic))
            {
                SizeF ts = g.MeasureString(title, fontb);
                g.DrawString(title, fontb, Brushes.Black, diagrammArea.X + diagrammArea.Width / 2 - ts.Width / 2, 6);

                // Aims at one grid line per 25 px, rounded up to a multiple of yStep. With range
                // 40, height 400 (16 lines) and yStep 2: 40 / 16 = 2.5, which becomes 1 * 2 + 2 =
                // 4.
                double divy = (MaxY - MinY) / (diagrammArea.Height / 25);
                divy = (int)(divy / yStep) * yStep + yStep;
                for (double val = MinY; val <= MaxY; val += divy)
                {
                    g.DrawLine(Pens.Silver, GetPos(0, val), GetPos(MaxL, val));
                    string label = String.Format("{0:0}", val);
                    ts = g.MeasureString(label, font);
                    Point pt = GetPos(0, val);
                    g.DrawString(label, font, Brushes.Black, pt.X - 5 - ts.Width, pt.Y - ts.Height / 2);
                }

                // The Y title is drawn rotated 270°, so its coordinates are in the rotated frame.
                // The saved transform is restored so later drawing is upright.
                Matrix origMatrix = g.Transform;
                ts = g.MeasureString(yText, fontb);
                g.RotateTransform(270);
                g.DrawString(yText, fontb, Brushes.Black, -diagrammArea.Y - diagrammArea.Height / 2 - ts.Width / 2, 10);
                g.Transform = origMatrix;

                string lText = Resources.DCSFlpPictureCreator_Lenght;
                ts = g.MeasureString(lText, fontb);
                g.DrawString(lText, fontb, Brushes.Black, diagrammArea.X + diagrammArea.Width / 2 - ts.Width / 2, diagrammArea.Y + diagrammArea.Height + 30);

                // Aims at one line per 50 px, rounded up to tens. With MaxL 50 and width 560: 50 /
                // 11 = 4.5, which becomes 10.
                double divx = MaxL / (diagrammArea.Width / 50);
                divx = (int)(divx / 10) * 10 + 10;
                for (double val = 0; val <= MaxL; val += divx)
                {
                    g.DrawLine(Pens.Silver, GetPos(val, MinY), GetPos(val, MaxY));
                    string label = String.Format("{0:0}", val);
                    ts = g.MeasureString(label, font);
                    Point pt = GetPos(val, MinY);
                    g.DrawString(label, font, Brushes.Black, pt.X - ts.Width / 2, pt.Y + 10);
                }
            }
            g.DrawRectangle(Pens.Black, diagrammArea);
        }

        /// <summary>
        /// Colour by layer: red for TWW, purple for TWZ, dark green otherwise, 2 px wide. A new pen
        /// is made per call.
        /// </summary>
        private static Pen GetSectionPen(Section section)
        {
            switch (section.Layer)
            {
                case SectionLayer.TWW: return new Pen(Color.Red, 2);
                case SectionLayer.TWZ: return new Pen(Color.Purple, 2);
                default: return new Pen(Color.DarkGreen, 2);
            }
        }

        /// <summary>
        /// Temperaturverlauf: die Temperaturlinien der Teilstrecken aneinandergereiht.
        /// </summary>
        public void PaintThermLine(Graphics g, Size size)
        {
            if (PaintNoData(g, size))
                return;

            // Starting at 0 and 1000 lets the first section set both limits; T and Tww both count.
            // Limits are widened to multiples of 5, and MinY never goes below 0. For example,
            // 48.7–62.1 becomes 40–65.
            MaxY = 0;
            MinY = 1000;
            foreach (Section section in flowpath.Sections)
            {
                MaxY = Math.Max(MaxY, Math.Max(section.T, section.Tww));
                MinY = Math.Min(MinY, Math.Min(section.T, section.Tww));
            }
            MaxY = (int)(MaxY / 5) * 5 + 5;
            MinY = Math.Max(0, (int)(MinY / 5) * 5 - 5);

            PaintAxes(g, size, String.Format(Resources.DCSFlpPictureCreator_Title, flowpath.ID), Resources.DCSFlpPictureCreator_Temp, 2);

            // Clipping keeps the band and lines from spilling over the axis labels.
            g.Clip = new Region(diagrammArea);
            double tBelow = 0;
            if (flowpath.Boiler != null)
            {
                // The band runs from boiler Tww down by MaxTempDiff, at alpha 80. For example, Tww
                // 60 and MaxTempDiff 5 give 55–60 and tBelow 55. Start is top-left and stop is
                // bottom-right, so the size stays positive.
                tBelow = Math.Round(flowpath.Boiler.Tww - flowpath.Data.MaxTempDiff);
                Point start = GetPos(0, Math.Min(MaxY, flowpath.Boiler.Tww));
                Point stop = GetPos(MaxL, Math.Max(MinY, flowpath.Boiler.Tww - flowpath.Data.MaxTempDiff));
                g.FillRectangle(new SolidBrush(Color.FromArgb(80, Color.LightGreen)), new Rectangle(start, new Size(stop.X - start.X, stop.Y - start.Y)));
            }

            double l = 0;
            // TempLine keys are offsets within a section, so l is added. The line continues from
            // where the previous section ended.
            Point pos1 = GetPos(0, flowpath.Sections[0].T);
            foreach (Section section in flowpath.Sections)
            {
                Pen pen = GetSectionPen(section);
                foreach (KeyValue kv in section.TempLine)
                {
                    Point pos2 = GetPos(l + kv.Key, kv.Value);
                    g.DrawLine(pen, pos1, pos2);
                    pos1 = pos2;
                }
                l += section.Length;
                Point mark = GetPos(l, section.Tww);
                // A section-end marker turns Firebrick when its rounded Tww falls below tBelow,
                // except in disinfection mode. Without a boiler, tBelow stays 0.
                Pen markPen = Math.Round(section.Tww) < tBelow && flowpath.Data.Mode != DCSDataMode.Disinfect ? Pens.Firebrick : Pens.Black;
                g.DrawRectangle(markPen, mark.X - 3, mark.Y - 3, 6, 6);
            }
        }

        /// <summary>
        /// Druckverlauf: der Druckverlust summiert über die Teilstrecken (Ventile als Sprung).
        /// </summary>
        public void PaintPressureLine(Graphics g, Size size)
        {
            if (PaintNoData(g, size))
                return;

            MinY = 0;
            // The range is 0 up to the larger of loss plus outlet pressure and pump pressure,
            // rounded up to tens: 37.2 becomes 40.
            MaxY = Math.Max(flowpath.DeltaP + flowpath.CalcOutletPressure(), flowpath.PPump);
            MaxY = (int)(MaxY / 10) * 10 + 10;

            PaintAxes(g, size, String.Format(Resources.DCSFlpPictureCreator_Title_Pressure, flowpath.ID), Resources.DCSFlpPictureCreatore_Pressure, 10);

            g.Clip = new Region(diagrammArea);
            double l = 0;
            double p = 0;
            Point start = GetPos(0, 0);
            foreach (Section section in flowpath.Sections)
            {
                Pen pen = GetSectionPen(section);
                // Valve losses are added at the section start and drawn as a vertical step. RxLZ
                // plus pApp then rise across the section length; p accumulates over all sections.
                p += section.pValve + section.pThermValve;
                Point pValve = GetPos(l, p);
                g.DrawLine(pen, start, pValve);
                l += section.Length;
                p += section.RxLZ + section.pApp;
                Point pEnd = GetPos(l, p);
                g.DrawLine(pen, pValve, pEnd);
                g.DrawRectangle(Pens.Black, pEnd.X - 3, pEnd.Y - 3, 6, 6);
                start = pEnd;
            }
            // Only with a pump is its pressure drawn as a dashed reference line.
            if (flowpath.Pump != null)
            {
                using (Pen pumpPen = new Pen(Color.SteelBlue, 1))
                {
                    pumpPen.DashStyle = DashStyle.Dash;
                    g.DrawLine(pumpPen, GetPos(0, flowpath.PPump), GetPos(MaxL, flowpath.PPump));
                }
            }
        }
    }

    #endregion
}
