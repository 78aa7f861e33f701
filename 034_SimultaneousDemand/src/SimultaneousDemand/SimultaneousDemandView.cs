/*
 * Draws a peak-flow diagram as a Windows Forms control: a title, axes with grid labels, and three
 * curves sampled over the total volumetric flow from zero to an axis maximum that depends on the
 * building type. The purple curve comes from the attached calculator, the blue one from fixed
 * per-type coefficients, and the orange one from a two-piece power formula whose legend is the DIN
 * EN 806 resource text. PaintDiagramm first stores the axis maxima, the plot rectangle and the
 * pixel-per-unit factors in fields, and GetPos relies on those values, so it only maps correctly
 * during or after a paint. Setting Calculator or resizing invalidates the control, which triggers
 * a repaint through OnPaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Talrovel.TW.Calculation.SimultaneousDemand.Properties;

namespace Talrovel.TW.Calculation.SimultaneousDemand
{
	/// <summary>
	/// Custom-drawn control; it has no child controls and paints everything in PaintDiagramm.
	/// </summary>
	public class SimultaneousDemandView : Control
	{
		#region fields

		/// <summary>
		/// The setter invalidates the control so that the new calculator, or the no-data text when
		/// it is null, appears on the next paint.
		/// </summary>
		public SimultaneousDemandCalculator Calculator 
		{ 
			get 
			{
				return calculator;
			}
			set
			{
				calculator = value;

				Invalidate();
			}
		}
		private SimultaneousDemandCalculator calculator;

		/// <summary>
		/// Axis maxima in data units, reassigned from the calculator type at the start of each
		/// paint.
		/// </summary>
		private double MaxTotalVolumetricFlow;
		private double MaxPeakVolumetricFlow;

		System.ComponentModel.IContainer components;

		/// <summary>
		/// The plot rectangle, rebuilt on each paint with margins of 60 px left, 30 top, 20 right
		/// and 50 bottom.
		/// </summary>
		private Rectangle diagrammArea;
		private SizeF scale;

		/// <summary>
		/// Pixels per data unit on each axis; GetPos multiplies by them.
		/// </summary>
		private double factorMaxTotalVolumetricFlow;
		private double factorMaxPeakVolumetricFlow;

		#endregion

		#region constructor

		public SimultaneousDemandView()
		{
			InitializeComponent();
		}

		#endregion
  
		#region Localization

		/// <summary>
		/// Maps a (total, peak) data pair to a pixel, with the y axis flipped so that larger values
		/// are drawn higher. For example, a 580×380 control gives an area of (60,30,500,300), and
		/// Wohnhaus limits of 200 and 5 give factors of 2.5 and 60, so (100, 2.5) maps to x =
		/// 60+250 = 310 and y = 330−150 = 180. An infinite peak value is drawn at the bottom edge,
		/// and y is clamped to 0, the top of the control rather than the top of the area.
		/// </summary>
		private Point GetPos(double MaxTotalVolumetricFlow, double PeakTotalVolumetricFlow)
		{
			int x = diagrammArea.X + (int)(MaxTotalVolumetricFlow * this.factorMaxTotalVolumetricFlow);
			int y = diagrammArea.Y + diagrammArea.Height;
			if (!double.IsInfinity(PeakTotalVolumetricFlow))
			{
                y =y- (int)(PeakTotalVolumetricFlow * this.factorMaxPeakVolumetricFlow);
			}
			if (y < 0)
			{
				y = 0;
			}
			return new Point(x, y);
		}

        public void PaintDiagramm(Graphics g, Size size)
        {
            // With no calculator, only the localized no-data text is drawn, centred in the given
            // size.
            if (calculator == null)
            {
                using (Font font = new Font("Arial", 12))
                {
                    string text = Resources.NoData;

                    SizeF textSize = g.MeasureString(text, font);

                    g.DrawString(text, font, Brushes.Firebrick, size.Width / 2 - textSize.Width / 2, size.Height / 2 - textSize.Height / 2);
                }
            }
            else
            {
                SimultaneousDemandType type = this.calculator.Type;

                // Only Wohnhaus uses the smaller 200/5 scale; Seniorenheim has the same
                // coefficients but is drawn on the 500/16 scale.
                if (type == SimultaneousDemandType.Wohnhaus)
                {
                    this.MaxTotalVolumetricFlow = 200;
                    this.MaxPeakVolumetricFlow = 5;
                }
                else
                {
                    this.MaxTotalVolumetricFlow = 500;
                    this.MaxPeakVolumetricFlow = 16;
                }
 
                diagrammArea = new Rectangle(60, 30, size.Width - 80, size.Height - 80);

                scale = new SizeF(diagrammArea.Width, diagrammArea.Height);

                this.factorMaxTotalVolumetricFlow = scale.Width / this.MaxTotalVolumetricFlow;
                this.factorMaxPeakVolumetricFlow = scale.Height / this.MaxPeakVolumetricFlow;

                Font smallFont = new Font("Arial", 8);
                Font titleFont = new Font("Arial", 10, FontStyle.Italic);

                string s = Resources.SimultaneusDemand;
                SizeF size2 = g.MeasureString(s, titleFont);
                g.DrawString(s, titleFont, Brushes.Black, diagrammArea.X + diagrammArea.Width / 2 - size2.Width / 2, 6);

                // Splits the height into 25-px slots and makes the step the per-slot value
                // truncated plus one. For a height of 300 there are 12 slots, and 5/12 ≈ 0.42
                // becomes a step of 1, so lines are drawn at 0 to 5.
                double labelSpaceY = this.MaxPeakVolumetricFlow / (diagrammArea.Height / 25);
                labelSpaceY = (int)(labelSpaceY / 1) + 1;

                if (labelSpaceY > 0)
                {
                    for (double y = 0; y <= this.MaxPeakVolumetricFlow; y += labelSpaceY)
                    {
                        g.DrawLine(Pens.Silver, this.GetPos(0, y), this.GetPos(this.MaxTotalVolumetricFlow, y));

                        // The "0" format rounds each label to a whole number.
                        string label = string.Format("{0:0}", y);
                        size2 = g.MeasureString(label, smallFont);

                        Point point = this.GetPos(0, y);
                        g.DrawString(label, smallFont, Brushes.Black, point.X - 5 - size2.Width, point.Y - size2.Height / 2);
                    }
                }

                // Saves the transform, rotates by 270° to draw the y-axis title upward, then
                // restores it. In rotated coordinates, a negative x centres the text along the
                // area's height, and y = 10 is the distance from the left edge.
                Matrix m = g.Transform;

                string unit = Resources.AxisTitlePeakVolumetricFlow;
                size2 = g.MeasureString(unit, titleFont);
                g.RotateTransform(270);
                g.DrawString(unit, titleFont, Brushes.Black, -diagrammArea.Y - diagrammArea.Height / 2 - size2.Width / 2, 10);
                g.Transform = m;

                unit = Resources.AxisTitleTotalVolumetricFlow;
                size2 = g.MeasureString(unit, titleFont);
                g.DrawString(unit, titleFont, Brushes.Black, diagrammArea.X + diagrammArea.Width / 2 - size2.Width / 2, diagrammArea.Y + diagrammArea.Height + 30);

                // Splits the width into 50-px slots and rounds the step down to a multiple of 5,
                // then adds 5. For a width of 500 there are 10 slots, and 200/10 = 20 gives a step
                // of 25.
                labelSpaceY = this.MaxTotalVolumetricFlow / (diagrammArea.Width / 50);
                labelSpaceY = (int)(labelSpaceY / 5) * 5 + 5;

                if (labelSpaceY > 0)
                {
                    for (double x = 0; x <= this.MaxTotalVolumetricFlow; x += labelSpaceY)
                    {
                        g.DrawLine(Pens.Silver, this.GetPos(x, 0), this.GetPos(x, this.MaxPeakVolumetricFlow));

                        string label = string.Format("{0:0}", x);
                        size2 = g.MeasureString(label, smallFont);

                        Point point = this.GetPos(x, 0);
                        g.DrawString(label, smallFont, Brushes.Black, point.X - size2.Width / 2, point.Y + 10);
                    }
                }

                g.DrawRectangle(Pens.Black, diagrammArea);

                Color LineColorNew = Color.Blue;
                Color LineColorOld = Color.DarkOrange;

                Color LineColor = Color.Purple;

                // Clips the curves to the plot area, so parts outside the area, such as the
                // negative values at x = 0, are hidden; the clip stays set for the texts drawn
                // afterward.
                g.Clip = new Region(diagrammArea); 
                  
                // Point.Empty (0,0) marks that there is no previous point yet. Because the area
                // starts at x = 60, no plotted point equals it.
                Point oldPoint = Point.Empty;
                Pen myPen = new Pen(LineColor, 2);

                // Samples about 100 equal steps; the last sample can be dropped through
                // floating-point accumulation.
                for (double x = 0; x <= this.MaxTotalVolumetricFlow; x += this.MaxTotalVolumetricFlow/100.0)
                {
                    // Uses the calculator's current coefficients, including a custom FactorB, and
                    // its pass-through for inputs below 0.2.
                    Point newPoint = this.GetPos(x, this.calculator.BerechneSpitzenvolumenstrom(x));
                    if (oldPoint != Point.Empty)
                    {
                        g.DrawLine(myPen, oldPoint, newPoint);
                    }
                    oldPoint = newPoint;
                }

                oldPoint = Point.Empty;
                myPen = new Pen(LineColorNew, 1);
                // Repeats the per-type table with fixed values and no 0.2 cutoff, so it matches
                // the purple curve only above 0.2 and only while FactorB is unchanged.
                for (double x = 0; x <= this.MaxTotalVolumetricFlow; x += this.MaxTotalVolumetricFlow / 100.0)
                {
                    double y = 0;
                    switch (this.calculator.Type)
                    {
                        case SimultaneousDemandType.Wohnhaus:
                            y = 1.48 * Math.Pow(x, 0.19) - 0.94;
                            break;
                        case SimultaneousDemandType.Krankenhaus:
                            y = 0.75 * Math.Pow(x, 0.44) - 0.18;
                            break;
                        case SimultaneousDemandType.Hotel:
                            y = 0.7 * Math.Pow(x, 0.48) - 0.13;
                            break;
                        case SimultaneousDemandType.Schule:
                            y = 0.91 * Math.Pow(x, 0.31) - 0.38;
                            break;
                        case SimultaneousDemandType.Verwaltungsgebaude:
                            y = 0.91 * Math.Pow(x, 0.31) - 0.38;
                            break;
                        case SimultaneousDemandType.Seniorenheim:
                            y = 1.48 * Math.Pow(x, 0.19) - 0.94;
                            break;
                        case SimultaneousDemandType.Pflegeheim:
                            y = 1.4 * Math.Pow(x, 0.14) - 0.92;
                            break;
                        default:
                            break;
                    }
                    Point newPoint = this.GetPos(x, y);
                    if (oldPoint != Point.Empty)
                    {
                        g.DrawLine(myPen, oldPoint, newPoint);
                    }
                    oldPoint = newPoint;
                }

                oldPoint = Point.Empty;
                myPen = new Pen(LineColorOld, 1);
                // Two-piece formula applied to ten times the total flow, switching at 30. For x =
                // 10, 0.1983 · 100^0.3767 ≈ 1.12; for x = 50, 0.058 · 500^0.5924 ≈ 2.30.
                for (double x = 0; x <= this.MaxTotalVolumetricFlow; x += this.MaxTotalVolumetricFlow / 100.0)
                {
                    double y = 0;

                    y = 0.1983 * Math.Pow((x * 10), 0.3767);

                    if(x<30)
                        y = 0.1983 * Math.Pow((x * 10), 0.3767);
                    else  
                        y = 0.058 * Math.Pow((x * 10), 0.5924);

                    Point newPoint = this.GetPos(x, y);
                    if (oldPoint != Point.Empty)
                    {
                        g.DrawLine(myPen, oldPoint, newPoint);
                    }
                    oldPoint = newPoint;
                }

                // Shows the calculator's A, B and C rounded to two decimals in the top-left of the
                // area.
                string formula = string.Format("{0:0.00} * VR^{1:0.00} - {2:0.00}", this.calculator.FactorA, this.calculator.FactorB, this.calculator.FactorC);
                size2 = g.MeasureString(formula, smallFont);
                g.DrawString(formula, smallFont, Brushes.Black, diagrammArea.Left + 5, diagrammArea.Top + 5);

                string anmerkung = Resources.UnderlineDIN1988;
                size2 = g.MeasureString(anmerkung, smallFont);
                // The legend texts use the same colours as the blue and orange curves and are
                // stacked at the bottom right, with the blue one above.
                g.DrawString(anmerkung, smallFont, new SolidBrush(LineColorNew), diagrammArea.Right - size2.Width - 5, diagrammArea.Bottom - size2.Height * 2 - 10);

                string anmerkung2 = Resources.UnderlineDINEN806;
                size2 = g.MeasureString(anmerkung2, smallFont);
                g.DrawString(anmerkung2, smallFont, new SolidBrush(LineColorOld), diagrammArea.Right - size2.Width - 5, diagrammArea.Bottom - size2.Height - 5);

            }
        }

        #endregion
    
		#region events

		/// <summary>
		/// Passes the whole control size, and PaintDiagramm derives the plot area from it.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint (pe);
			this.PaintDiagramm(pe.Graphics, this.Size);                 
		}

		/// <summary>
		/// Layout depends on the size, so a resize forces a full repaint.
		/// </summary>
		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize (e);

			this.Invalidate();
		}
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the designer container only on an explicit dispose, not when called from a
        /// finalizer.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
