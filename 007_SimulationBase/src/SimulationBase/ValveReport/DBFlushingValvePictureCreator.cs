/*
 * Draws a flushing valve's pressure-over-flow curve into a bitmap, or only a centered text line
 * when the valve has a fixed volume. CreateDBValveBitmap clears a new bitmap to white and passes
 * its Graphics to Paint. Paint sets the shared scale fields (axis maxima, plot rectangle and pixel
 * factors) before anything calls GetPos. It then draws the grid, captions, frame, curve and image
 * in that order.
 */
using System;
using System.Drawing;
using Talrovel.SimulationBase.DBObjects;
using Talrovel.SimulationBase.Properties;

namespace Talrovel.SimulationBase.ValveReport
{
	internal class DBFlushingValvePictureCreator
	{
		private double MaxV, MaxP;
		private Rectangle diagrammArea;
		private SizeF scale;
		private double factorV, factorP;

		public Bitmap CreateDBValveBitmap(Size size, DBFlushingValve valve, double adjustment)
		{
			Bitmap bitmap = new Bitmap(size.Width, size.Height);

			Graphics g = Graphics.FromImage(bitmap);
			g.FillRectangle(Brushes.White, new Rectangle(0, 0, size.Width, size.Height));

			Paint(g, size, valve, adjustment);

			return bitmap;
		}

		/// <summary>
		/// Pressure grows upward from the bottom edge. Only a negative y is clamped to 0; other
		/// points outside the plot are left to the clip region.
		/// </summary>
		private Point GetPos(double v, double p)
		{
            int nx = diagrammArea.X + (int)(v * factorV);
			int ny = diagrammArea.Y + diagrammArea.Height - (int)(p*factorP);
			if (ny < 0)
				ny = 0;
			return new Point(nx, ny);
		}

		public void Paint(Graphics g, Size size, DBFlushingValve valve, double adjustment)
		{
            if (valve.FixVolume > 0)
            {
                Font fontFix = new Font("Arial", 10);
                string strFix = string.Format("{0}, VR: {1:0.00} l/s", valve.ID, valve.FixVolume);
                SizeF sizeFix = g.MeasureString(strFix, fontFix);
                g.DrawString(strFix, fontFix, Brushes.Firebrick, size.Width / 2 - sizeFix.Width / 2, size.Height / 2 - sizeFix.Height / 2 - 20);
                return;
            }

            MaxP = valve.MaxScale;
            // Flow axis top: the flow at full pressure scale, divided by 3.6 like every curve
            // point, then cut to a 0.2 step plus 0.22 headroom. For example, 1.37 becomes 1.2 +
            // 0.22 = 1.42.
            MaxV = valve.GetV(valve.MaxScale, adjustment) / 3.6;
            MaxV = (int)(MaxV / 0.2) * 0.2 + 0.22;

			diagrammArea = new Rectangle(60, 30, size.Width - 80, size.Height - 80);
			scale = new SizeF(diagrammArea.Width, diagrammArea.Height);
			factorV = scale.Width / MaxV;
			factorP = scale.Height / MaxP;

			Font font = new Font("Arial", 8);
			Font fontBold = new Font("Arial", 10, FontStyle.Italic);
			string title = valve.ID;
			SizeF size1 = g.MeasureString(title, fontBold);
			g.DrawString(title, fontBold, Brushes.Black, diagrammArea.X + diagrammArea.Width / 2 - size1.Width / 2, 6.0f);

			// Aims at one grid line per 25 px, rounded up to a 0.2 step: MaxP 10 on a 320 px plot
			// gives 0.78, so 3 * 0.2 + 0.2 = 0.8.
			double dy = MaxP / (diagrammArea.Height / 25.0);
			dy = (int)(dy/0.2)*0.2+0.2;
			if (dy > 0)
			{
				for (double p = 0; p <= MaxP; p+= dy)
				{
					g.DrawLine(Pens.Silver, GetPos(0, p), GetPos(MaxV, p));

					string label = String.Format("{0:0.0}", p);
					size1 = g.MeasureString(label, font);
					Point pitch = GetPos(0, p);
					g.DrawString(label, font, Brushes.Black, pitch.X - 5 - size1.Width, pitch.Y - size1.Height / 2);
				}
			}
			// Saved so the 270° rotation for the vertical caption can be undone. In rotated space,
			// the x offset centers the text on the plot's height.
			System.Drawing.Drawing2D.Matrix curMatrix = g.Transform;

			string pLabel = Resources.FlushingValvePictureCreator_Pressure;
			size1 = g.MeasureString(pLabel, fontBold);
			g.RotateTransform(270);
			g.DrawString(pLabel, fontBold, Brushes.Black, -diagrammArea.Y - diagrammArea.Height / 2 - size1.Width / 2,10);

			g.Transform = curMatrix;

			string tempLabel = Resources.FlushingValvePictureCreator_VolumetricFlow;
			size1 = g.MeasureString(tempLabel, fontBold);
			g.DrawString(tempLabel, fontBold, Brushes.Black, diagrammArea.X + diagrammArea.Width / 2 - size1.Width / 2, diagrammArea.Y + diagrammArea.Height + 30);

            // Width / 50 is integer division, so 520 px gives 10 and MaxV 1.42 gives a step of
            // 0.2.
            dy = MaxV / (diagrammArea.Width / 50);
            dy = (int)(dy / 0.2) * 0.2 + 0.2;
			if (dy > 0)
			{
                for (double v = 0; v <= MaxV; v += dy)
				{
					g.DrawLine(Pens.Silver, GetPos(v, 0), GetPos(v, MaxP));

					string label = String.Format("{0:0.0}", v);
					size1 = g.MeasureString(label, font);
					Point pitch = GetPos(v, 0);
					g.DrawString(label, font, Brushes.Black, pitch.X - size1.Width / 2, pitch.Y + 10);
				}
			}

			g.DrawRectangle(Pens.Black, diagrammArea);
			g.Clip = new Region(diagrammArea);

            Point lastPoint = GetPos(0, 0);
			// Samples pressure in 0.1 steps and asks the valve for the flow, starting the polyline
			// at the origin. The clip cuts off whatever passes the frame.
			for (double p0 = 0; p0 <= MaxP; p0+=0.1)
			{
                double v = valve.GetV(p0,adjustment)/3.6;

				Point point = GetPos(v, p0);
				g.DrawLine(Pens.Navy, lastPoint, point);
				lastPoint = point;
			}

			if (valve.Image != null)
			{
				Image image = valve.Image;
				Point point = new Point(diagrammArea.Left + 2, diagrammArea.Top + 2);
				g.DrawImage(image, point);
			}
		}
	}
}
