/*
 * Draws a pressure versus volumetric-flow chart for a flushing valve inside a Windows Forms
 * control. The control only stores the symbol and the working-point flag, and it invalidates
 * itself whenever either of them changes or it is resized. Each OnPaint builds a fresh
 * FlushingValvePictureCreator, which does all the drawing. The creator picks one of four outputs:
 * a resource message when no symbol is set, a text panel for an object of exact type Consumer, a
 * text panel for a valve with a positive fixed volume, or the full chart. The chart has a grid,
 * axis titles, the characteristic curve, an optional working point and the database image.
 * CreateBitmap reuses the same drawing for an offscreen image.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talrovel.SimulationBase.Symbols;
using System.Drawing.Drawing2D;

namespace Talrovel.SimulationBase
{
    /// <summary>
    /// View zur Darstellung einer Spülarmatur.
    /// Es wird ihre Kennlinie und sofern vorhanden ihr Arbeitspunkt in die Darstellung einbezogen.
    /// </summary>
    public class FlushingValveView : Control
    {
        public FlushingValveView()
        {
            InitializeComponent();

            // Together these three styles make the control paint itself only in OnPaint through a
            // double buffer, so the frequent invalidations from the setters and from resizing
            // redraw without flicker.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Typed as Symbol rather than FlushingValve because the painter also accepts a Consumer;
        /// every other type is cast to FlushingValve when painted.
        /// </summary>
        private Symbol valve;

        /// <summary>
        /// Die Spülarmatur, die graphisch dargestellt werden soll.
        /// </summary>
        public Symbol Valve
        {
            get
            {
                return this.valve;
            }
            set
            {
                this.valve = value;
                this.Invalidate();
            }
        }

        private bool showWorkingPoint = true;

        /// <summary>
        /// Gibt an, ob der Arbeitspunkt in der Graphik dargestellt werden soll.
        /// </summary>
        public bool ShowWorkingPoint
        {
            set 
            { 
                this.showWorkingPoint = value;
                this.Invalidate();
            }
            get
            {
                return this.showWorkingPoint;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (this.valve != null)
            {
                // A new creator per paint keeps no chart state between paints, so the area, maxima
                // and scale factors are recomputed from the current Size every time.
                FlushingValvePictureCreator f = new FlushingValvePictureCreator(this.valve);
                f.Paint(e.Graphics, this.Size, this.showWorkingPoint);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // The chart layout is derived from Size, so a resize must force a full repaint;
            // otherwise only newly exposed areas would be redrawn.
            this.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            //Properties
            this.BackColor = SystemColors.Window;

            //ResumeLayout
            this.ResumeLayout(false);
        }

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion
    }

    /// <summary>
    /// Paint must set the area, maxima and scale factors before GetPos is called, because GetPos
    /// reads them.
    /// </summary>
    internal class FlushingValvePictureCreator
    {
        /// <summary>
        /// Upper ends of the flow and pressure axes, set in Paint and kept on 0.2 steps.
        /// </summary>
        private double MaxV, MaxP;              // Maximum (value)

        private Symbol valve;
        private Rectangle diagrammArea;
        private SizeF scale;
        /// <summary>
        /// Pixels per unit of flow and of pressure: the diagram width divided by MaxV and the
        /// height divided by MaxP.
        /// </summary>
        private double factorV, factorP;

        public FlushingValvePictureCreator(Symbol valve)
        {
            this.valve = valve;
        }

        /// <summary>
        /// Die Position und auch umgekehrt.
        /// Der Punkt (0,0) befindet sich unten links im Diagram, während die normale Bitmap
        /// oben links den Punkt (0,0) hat. Negative Y-Koordinaten werden mit 0 gleichgesetzt.
        /// </summary>
        /// <param name="v">Volumenstrom</param>
        /// <param name="p">Druck</param>
        /// <returns>Punkt im Diagramm</returns>
        private Point GetPos(double v, double p)
        {
            int x, y;

            // Flow maps rightward from the area's left edge and pressure upward from its bottom
            // edge, since screen Y grows downward; e.g. area top 30, height 220 and factorP 110
            // put pressure 1 at y 140.
            x = this.diagrammArea.X + (int)(v * this.factorV);
            y = this.diagrammArea.Y + this.diagrammArea.Height - (int)(p * this.factorP);
            // Only a negative Y is clamped to the top of the control; X is not limited here.
            if (y < 0)
                y = 0;

            return new Point(x, y);
        }

        public Bitmap CreateBitmap(Size size, bool showWorkingPoint)
        {
            Bitmap bm;
            Graphics g;

            // The bitmap is filled white first because Paint draws only text and lines and leaves
            // the background untouched; the caller owns the returned bitmap.
            bm = new Bitmap(size.Width, size.Height);
            g = Graphics.FromImage(bm);
            g.FillRectangle(Brushes.White, new Rectangle(0, 0, size.Width, size.Height));

            Paint(g, size, showWorkingPoint);

            return bm;
        }

        public void Paint(Graphics g, Size size, bool showWorkingPoint)
        {
            // With no symbol, only the PictureCreator_NoData text is drawn, centred by subtracting
            // half its measured size from the middle of the given size.
            if (this.valve == null)
            {
                Font f;
                String noData;
                SizeF s;

                f = new Font("Arial", 8);
                noData = Properties.Resources.PictureCreator_NoData;
                s = g.MeasureString(noData, f);
                g.DrawString(noData, f, System.Drawing.Brushes.Firebrick, size.Width / 2 - s.Width / 2, size.Height / 2 - s.Height / 2);
                return;
            }

            // Exact type comparison, so only a plain Consumer takes this text-only path: one of
            // two resource texts chosen by IsFlushingUnit 20 px above centre, then ID and VR 20 px
            // below.
            if (this.valve.GetType() == typeof(Consumer))
            {
                Consumer cons = (Consumer)this.valve;

                Font f;
                String s;
                SizeF sz;
                f = new Font("Arial", 10);

                if (cons.IsFlushingUnit)
                    s = Properties.Resources.FlushingValvePictureCreator_FlushingValve;
                else
                    s = Properties.Resources.FlushingValvePictureCreator_Consumer;
                sz = g.MeasureString(s, f);
                g.DrawString(s, f, System.Drawing.Brushes.Firebrick, size.Width / 2 - sz.Width / 2, size.Height / 2 - sz.Height / 2 - 20);
                s = String.Format("{0}, VR: {1:0.00} l/s", this.valve.ID, ((Consumer)this.valve).VR);
                sz = g.MeasureString(s, f);
                g.DrawString(s, f, System.Drawing.Brushes.Firebrick, size.Width / 2 - sz.Width / 2, size.Height / 2 - sz.Height / 2 + 20);
                return;
            }

            //Valve ist nun die Spülarmatur
            FlushingValve valv = (FlushingValve)this.valve;

            //Konstantstromventil überprüfen
            if (valv.DBValve.FixVolume > 0)
            {
                // A valve with a positive fixed volume gets only its ID and that volume as text,
                // with no chart.
                Font f;
                String s;
                SizeF sz;
                f = new Font("Arial", 10);
                s = String.Format("{0}, VR: {1:0.00} l/s", this.valve.ID, valv.DBValve.FixVolume);
                sz = g.MeasureString(s, f);
                g.DrawString(s, f, System.Drawing.Brushes.Firebrick, size.Width / 2 - sz.Width / 2, size.Height / 2 - sz.Height / 2 - 20);
                return;
            }


            // Der rote Betriebspunkt bestimmt die Diagrammbreite
            if (valv.Section.Vs_ls > 0)
            {
                // With flow in the section, the axes span twice the working point so it sits near
                // the middle; e.g. Vs_ls 0.35 gives 0.7, truncated to 3 steps of 0.2 plus one
                // more, so MaxV is about 0.8.
                this.MaxV = valv.Section.Vs_ls * 2;
                this.MaxV = ((int)(this.MaxV / 0.2)) * 0.2 + 0.2;

                // The flow is multiplied by 3.6 before the valve curve gives pressure; that
                // pressure is doubled, truncated to a 0.2 step and extended by one step.
                this.MaxP = valv.GetP(valv.Section.Vs_ls * 3.6) * 2;
                this.MaxP = ((int)(this.MaxP / 0.2)) * 0.2 + 0.2;
            }
            else
            {
                // Without flow, the pressure axis comes from the valve's MaxScale and the flow
                // axis from the curve's flow at that pressure, truncated to 0.2 and extended by
                // 0.22.
                this.MaxP = valv.DBValve.MaxScale;
                this.MaxV = valv.GetV(valv.DBValve.MaxScale) / 3.6;
                this.MaxV = ((int)(this.MaxV / 0.2)) * 0.2 + 0.22;
            }


            // Margins: 60 px left for pressure labels, 30 px top for the description, 20 px right
            // and 50 px bottom for flow labels and title; a 400 x 300 control gives an area at
            // (60,30), 320 wide and 220 high.
            this.diagrammArea = new Rectangle(60, 30, size.Width - 80, size.Height - 80);
            this.scale = new SizeF(this.diagrammArea.Width, this.diagrammArea.Height);
            this.factorV = this.scale.Width / this.MaxV;
            this.factorP = this.scale.Height / this.MaxP;


            Font fonts = new Font("Arial", 8);
            Font fontl = new Font("Arial", 8, FontStyle.Italic);
            String w;
            SizeF wz;



            //Die Beschreibung in den oberen Bereich des Bildes zeichnen.
            w = valv.Description;
            wz = g.MeasureString(w, fontl);
            g.DrawString(w, fontl, Brushes.Black, this.diagrammArea.X + this.diagrammArea.Width / 2 - wz.Width / 2, 6);

            //Y-Achse unterteilen.
            double gapP = MaxP / (this.diagrammArea.Height / 25d);
            // This aims at a grid line about every 25 px, then truncates to a 0.2 step and adds
            // 0.2; e.g. height 220 and MaxP 2 give 0.227, truncated to 0.2, so the step is 0.4.
            gapP = ((int)(gapP / 0.2)) * 0.2 + 0.2;
            if (gapP > 0)
            {
                for (double x = 0; x <= MaxP; x += gapP)
                {
                    g.DrawLine(Pens.Silver, this.GetPos(0, x), this.GetPos(MaxV, x));
                    w = String.Format("{0:0.0}", x);
                    wz = g.MeasureString(w, fonts);
                    Point p = this.GetPos(0, x);
                    // Labels end 5 px left of the axis and are vertically centred on their grid
                    // line.
                    g.DrawString(w, fonts, Brushes.Black, p.X - 5 - wz.Width, p.Y - wz.Height / 2);
                }
            }

            //Y-Achsen Text zeichnen
            Matrix m = g.Transform;
            w = Properties.Resources.FlushingValvePictureCreator_Pressure;
            wz = g.MeasureString(w, fontl);
            // After a 270 degree rotation, text runs bottom to top and negative rotated X points
            // down the screen. The area centre negated, minus half the text width, therefore
            // centres the title along the area height, 10 px from the left edge.
            g.RotateTransform(270);
            g.DrawString(w, fontl, Brushes.Black, -this.diagrammArea.Y - this.diagrammArea.Height / 2 - wz.Width / 2, 10);
            // Restoring the saved transform keeps all later drawing unrotated.
            g.Transform = m;

            //X-Achsen Text zeichnen
            w = Properties.Resources.FlushingValvePictureCreator_VolumetricFlow;
            wz = g.MeasureString(w, fontl);
            // The flow title sits 30 px below the area, under the tick labels drawn 10 px below
            // it.
            g.DrawString(w, fontl, Brushes.Black, this.diagrammArea.X + this.diagrammArea.Width / 2 - wz.Width / 2, this.diagrammArea.Y + this.diagrammArea.Height + 30);

            // X achsen unterteilen
            double gapV = MaxV / (this.diagrammArea.Width / 50);
            // Width / 50 above is integer division, aiming at a line about every 50 px; e.g. width
            // 320 gives 6, and MaxV 0.8 gives 0.133, truncated to 0 plus 0.2, so the lines fall
            // every 0.2.
            gapV = ((int)(gapV / 0.2)) * 0.2 + 0.2;
            if (gapV > 0)
            {
                for (double x = 0; x <= MaxV; x += gapV)
                {
                    g.DrawLine(System.Drawing.Pens.Silver, this.GetPos(x, 0), this.GetPos(x, this.MaxP));
                    w = String.Format("{0:0.0}", x);
                    wz = g.MeasureString(w, fonts);
                    Point p = this.GetPos(x, 0);
                    g.DrawString(w, fonts, System.Drawing.Brushes.Black, p.X - wz.Width / 2, p.Y + 10);
                }
            }


            //Rechteck für den eigentlichen Inhalt des zeichnes
            g.DrawRectangle(System.Drawing.Pens.Black, this.diagrammArea);
            // From here on, drawing is clipped to the frame, so curve and working-point lines
            // beyond MaxV or MaxP are cut at the border.
            g.Clip = new Region(this.diagrammArea);


            Point prevPoint = GetPos(0, 0);
            // The curve is sampled every 0.1 of pressure, starting from the origin; each flow from
            // GetV is divided by 3.6 and joined to the previous point by a straight segment.
            for (double p = 0; p <= this.MaxP; p += 0.1)
            {
                double volumen = ((FlushingValve)this.valve).GetV(p) / 3.6;

                Point actPoint = this.GetPos(volumen, p);
                g.DrawLine(System.Drawing.Pens.Navy, prevPoint, actPoint);

                prevPoint = actPoint;
            }

            //Arbeitspunkt einzeichnen
            if (showWorkingPoint)
            {
                // The working point uses the same 3.6 conversion as the axis sizing; its lines run
                // to the left and bottom edges to mark its values on both axes.
                Point zero = this.GetPos(valv.Section.Vs_ls, valv.GetP(valv.Section.Vs_ls * 3.6));
                g.FillRectangle(System.Drawing.Brushes.Firebrick, zero.X - 3, zero.Y - 3, 6, 6);

                g.DrawLine(System.Drawing.Pens.Firebrick, zero.X, zero.Y, this.diagrammArea.Left, zero.Y);
                g.DrawLine(System.Drawing.Pens.Firebrick, zero.X, zero.Y, zero.X, this.diagrammArea.Bottom);
            }

            //Kennlinie des Ventils auf Bild zeichnen.
            if (valv.DBValve.Image != null)
            {
                // The database image, if any, is drawn at its own size 2 px inside the top-left
                // corner, over the curve and within the clip.
                Image img = valv.DBValve.Image;

                Point point = new Point(this.diagrammArea.Left + 2, this.diagrammArea.Top + 2);
                g.DrawImage(img, point);
            }
        }
    }
}
