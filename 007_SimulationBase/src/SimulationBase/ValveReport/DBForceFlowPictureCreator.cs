/*
 * Draws a force-flow branch as two curves over volumetric flow into a bitmap, or a centered
 * no-data message when the branch is null. CreateDBValveBitmap clears a new bitmap to white and
 * passes its Graphics to Paint. Paint first sets the shared scale fields that GetPos reads. It
 * then draws the title, grid, rotated and horizontal captions, frame, both curves, an optional
 * image and a two-entry legend.
 */
using System;
using System.Drawing;
using Talrovel.SimulationBase.DBObjects;
using Talrovel.SimulationBase.Properties;

namespace Talrovel.SimulationBase.ValveReport
{
	internal class DBForceFlowPictureCreator
	{
		private double MaxV, MaxP;
		private Rectangle diagrammArea;
		private SizeF scale;
		private double factorV, factorP;

		public Bitmap CreateDBValveBitmap(Size size, DBForceFlowBranch branch)
		{
			Bitmap bitmap = new Bitmap(size.Width, size.Height);

			Graphics g = Graphics.FromImage(bitmap);
			g.FillRectangle(Brushes.White, new Rectangle(0, 0, size.Width, size.Height));

			Paint(g, size, branch);

			return bitmap;
		}

		/// <summary>
		/// Flow runs right and pressure upward. Only a negative y is clamped; everything else
		/// relies on the clip region.
		/// </summary>
		private Point GetPos(double v, double p)
		{
			int nx = diagrammArea.X + (int)(v * factorV);
			int ny = diagrammArea.Y + diagrammArea.Height - (int)(p * factorP);
			if (ny < 0)
				ny = 0;
			return new Point(nx, ny);
		}

		public void Paint(Graphics g, Size size, DBForceFlowBranch branch)
		{
            if (branch == null)
            {
                Font f = new Font("Arial", 8);
                string s = Resources.PictureCreator_NoData;
                SizeF fs = g.MeasureString(s, f);
                g.DrawString(s, f, Brushes.Firebrick, size.Width / 2 - fs.Width / 2, size.Height / 2 - fs.Height / 2);
                return;
            }
            // MaxScale is multiplied by 3600 for the flow axis and rounded to the next full 100
            // above, so 0.5 gives 1800 and then 1900. GetP and GetDP are always called with the
            // flow divided by 3600 again.
            MaxV = branch.MaxScale*3600.0;
            MaxV = (int)(MaxV / 100.0) * 100 + 100.0;
            // The pressure axis fits the larger of both curves at the right edge, truncated and
            // raised by one, so 4.3 and 4.0 both become 5.
            MaxP = Math.Max(branch.GetP(MaxV / 3600.0), branch.GetDP(MaxV / 3600.0));
            MaxP = (int)(MaxP / 1) + 1;

			diagrammArea = new Rectangle(60, 30, size.Width - 80, size.Height - 80);
			scale = new SizeF(diagrammArea.Width, diagrammArea.Height);
			factorV = scale.Width / MaxV;
			factorP = scale.Height / MaxP;

			Font font = new Font("Arial", 8);
			Font fontBold = new Font("Arial", 10, FontStyle.Italic);
            string title = string.Format("{0} - DN {1:0}x{2:0}x{3:0}", branch.ID, branch.DN, branch.DNBranch1, branch.DNBranch2);
			SizeF size1 = g.MeasureString(title, fontBold);
			g.DrawString(title, fontBold, Brushes.Black, diagrammArea.X + diagrammArea.Width / 2 - size1.Width / 2, 6.0f);

			double dy = MaxP / (diagrammArea.Height / 25.0);
            // Steps are multiples of 10: MaxP 5 on a 320 px plot gives 0.39, which rounds to 10.
            // Below MaxP 10, only the zero line is drawn.
            dy = (int)(dy / 10.0) * 10 + 10.0;
			if (dy > 0)
			{
				for (double p = 0; p <= MaxP; p+= dy)
				{
					g.DrawLine(Pens.Silver, GetPos(0, p), GetPos(MaxV, p));

					string label = String.Format("{0:0}", p);
					size1 = g.MeasureString(label, font);
					Point pitch = GetPos(0, p);
					g.DrawString(label, font, Brushes.Black, pitch.X - 5 - size1.Width, pitch.Y - size1.Height / 2);
				}
			}
			System.Drawing.Drawing2D.Matrix curMatrix = g.Transform;

			string pLabel = Resources.ForceFlowBranchPictureCreator_Pressure;
			size1 = g.MeasureString(pLabel, fontBold);
			g.RotateTransform(270);
			g.DrawString(pLabel, fontBold, Brushes.Black, -diagrammArea.Y - diagrammArea.Height / 2 - size1.Width / 2, 10);

			g.Transform = curMatrix;

			string tempLabel = Resources.ForceFlowBranchPictureCreator_VolumetricFlow;
			size1 = g.MeasureString(tempLabel, fontBold);
			g.DrawString(tempLabel, fontBold, Brushes.Black, diagrammArea.X + diagrammArea.Width / 2 - size1.Width / 2, diagrammArea.Y + diagrammArea.Height + 30);

			dy = MaxV / (diagrammArea.Width / 50);
            // Width / 50 is integer division; MaxV 1900 over 10 gives 190, which is rounded to
            // 200.
            dy = (int)(dy / 100.0) * 100 + 100.0;
			if (dy > 0)
			{
                for (double v = 0; v <= MaxV; v += dy)
				{
                    g.DrawLine(Pens.Silver, GetPos(v, 0), GetPos(v, MaxP));

                    string label = String.Format("{0:0}", v);
					size1 = g.MeasureString(label, font);
                    Point pitch = GetPos(v, 0);
					g.DrawString(label, font, Brushes.Black, pitch.X - size1.Width / 2, pitch.Y + 10);
				}
			}

			g.DrawRectangle(Pens.Black, diagrammArea);
			g.Clip = new Region(diagrammArea);

			double p0 = 0;
            Point lastPointP = GetPos(0, 0);
            Point lastPointDP = GetPos(0, 0);
            // Walks flow in steps of 1 up to 100 past the axis maximum, so both polylines reach
            // the right edge. Each curve keeps its own last point, and both start at the origin.
            for (double v0 = 0; v0 <= MaxV+100; v0+=1)
			{
                p0 = branch.GetP(v0/3600.0);
                Point pointP = GetPos(v0, p0);
                g.DrawLine(Pens.Red, lastPointP, pointP);
                lastPointP = pointP;

                pointP = GetPos(v0, branch.GetDP(v0 / 3600.0));
                g.DrawLine(Pens.Navy, lastPointDP, pointP);
                lastPointDP = pointP;
			}

			if (branch.Image != null)
			{
				Image image = branch.Image;
				Point point = new Point(diagrammArea.Left + 2, diagrammArea.Top + 2);
				g.DrawImage(image, point);
			}

			// Legend squares sit 120 px left of the plot's right edge, with their captions 10 px
			// further right; the navy square goes with the pressure-loss text and the firebrick
			// one with the pressure-diff text.
			Font smallFont = new Font("Arial", 7);
            g.FillRectangle(Brushes.Navy, diagrammArea.Right - 120, diagrammArea.Bottom - 12, 5, 5);
            string legend = Resources.ForceFlowBranchPictureCreator_PressureLoss;
            size1 = g.MeasureString(legend, smallFont);
            g.DrawString(legend, smallFont, Brushes.Black, diagrammArea.Right - 110, diagrammArea.Bottom - 10 - size1.Height / 2);
            g.FillRectangle(Brushes.Firebrick, diagrammArea.Right - 120, diagrammArea.Bottom - 27, 5, 5);
            legend = Resources.ForceFlowBranchPictureCreator_PressureDiff;
            size1 = g.MeasureString(legend, smallFont);
            g.DrawString(legend, smallFont, Brushes.Black, diagrammArea.Right - 110, diagrammArea.Bottom - 25 - size1.Height / 2);
		}
	}
}
