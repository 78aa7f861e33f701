/*
 * Draws a valve's characteristic line into a bitmap, either as kv over temperature or as kv over
 * the value on the horizontal axis. CreateDBValveBitmap clears a new bitmap to white and picks the
 * temperature chart when both MinScale and MaxScale are non-zero. Each Paint method sets the
 * shared scale fields before using GetThermPos or GetPos. It then draws the title, grid, captions,
 * frame, the characteristic polyline and an optional image in the top-right corner.
 */
using System;
using System.Drawing;
using Talrovel.SimulationBase.DBObjects;
using Talrovel.SimulationBase.Properties;

namespace Talrovel.SimulationBase.ValveReport
{
	internal class DBValvePictureCreator
	{
		private double MaxKv, MaxPv, MinTemp, MaxTemp;
		private Rectangle diagrammArea;
		private SizeF scale;
		private double factorTemp, factorKv, factorPv;

		public Bitmap CreateDBValveBitmap(Size size, DBValve valve)
		{
			Bitmap bitmap = new Bitmap(size.Width, size.Height);

			Graphics g = Graphics.FromImage(bitmap);
			g.FillRectangle(Brushes.White, new Rectangle(0, 0, size.Width, size.Height));

			// A zero at either scale end selects the plain valve chart.
			if (valve.MinScale != 0 && valve.MaxScale != 0)
			{
                PaintThermValve(g, size, valve);
			}
			else
			{
                PaintValve(g, size, valve);
			}

			return bitmap;
		}

		/// <summary>
		/// Shifts temperature by MinTemp so that MinScale lands on the left edge. No y clamping is
		/// done here; the clip region bounds the drawing.
		/// </summary>
		private Point GetThermPos(double Temp, double Kv)
		{
			int nx = diagrammArea.X + (int)((Temp - MinTemp) * factorTemp);
			int ny = diagrammArea.Y + diagrammArea.Height - (int)(Kv * factorKv);
			return new Point(nx, ny);
		}

		private Point GetPos(double Pv, double Kv)
		{
			int nx = diagrammArea.X + (int)(Pv * factorPv);
			int ny = diagrammArea.Y + diagrammArea.Height - (int)(Kv * factorKv);
			return new Point(nx, ny);
		}

        public void PaintThermValve(Graphics g, Size size, DBValve valve)
        {
            // The line at MaxAdjustment only sets the kv axis height; the line actually drawn is
            // the one at DefaultAdjustment. Keys are temperatures and values are kv.
            DCSInterfaces.KeyValueList kvlist = valve.IValve.GetCharacteristicLine(valve.MaxAdjustment);
            DCSInterfaces.KeyValueList defaultlist = valve.IValve.GetCharacteristicLine(valve.DefaultAdjustment);
            MaxKv = 0;
            foreach (DCSInterfaces.KeyValue key in kvlist)
            {
                if (key.Value > MaxKv)
                    MaxKv = key.Value;
            }
            // Truncates and adds one, so 2.4 and 2.0 both become 3. An empty list gives a kv axis
            // of 1.
            MaxKv = (int)(MaxKv / 1) + 1;

            MaxTemp = valve.MaxScale;
            MinTemp = valve.MinScale;
            diagrammArea = new Rectangle(60, 30, size.Width - 80, size.Height - 80);
            scale = new SizeF(diagrammArea.Width, diagrammArea.Height);
            factorTemp = scale.Width / (MaxTemp - MinTemp);
            factorKv = scale.Height / MaxKv;

            Font font = new Font("Arial", 8);
            Font fontBold = new Font("Arial", 10, FontStyle.Italic);
            Font fontTitle = new Font("Arial", 8, FontStyle.Italic);
            Font fontBig = new Font("Arial", 12, FontStyle.Bold);
            string title = string.Format(Resources.DCSValvePictureCreator_TV_Title, valve.ID, valve.DN);
            SizeF size1 = g.MeasureString(title, fontTitle);
            g.DrawString(title, fontTitle, Brushes.Black, diagrammArea.X + diagrammArea.Width / 2 - size1.Width / 2, 6.0f);

            // Height / 25 is integer division (320 / 25 = 12). MaxKv 3 gives 0.25, which is
            // rounded up to a 0.1 step: 2 * 0.1 + 0.1 = 0.3.
            double dy = MaxKv / (diagrammArea.Height / 25);
            dy = (int)(dy / 0.1) * 0.1 + 0.1;
            if (dy > 0)
            {
                for (double kv = 0; kv <= MaxKv; kv += dy)
                {
                    g.DrawLine(Pens.Silver, GetThermPos(MinTemp, kv), GetThermPos(MaxTemp, kv));

                    string label = String.Format("{0:0.0}", kv);
                    size1 = g.MeasureString(label, font);
                    Point pitch = GetThermPos(MinTemp, kv);
                    g.DrawString(label, font, Brushes.Black, pitch.X - 5 - size1.Width, pitch.Y - size1.Height / 2);
                }
            }
            System.Drawing.Drawing2D.Matrix curMatrix = g.Transform;

            string kvLabel=Resources.DCSValvePictureCreator_TV_kv;
            size1 = g.MeasureString(kvLabel, fontBold);
            g.RotateTransform(270);
            g.DrawString(kvLabel, fontBold, Brushes.Black, -diagrammArea.Y - diagrammArea.Height / 2 - size1.Width / 2, 10);

            g.Transform = curMatrix;

            string tempLabel = Resources.DCSValvePictureCreator_TV_Temp;
            size1 = g.MeasureString(tempLabel, fontBold);
            g.DrawString(tempLabel, fontBold, Brushes.Black, diagrammArea.X + diagrammArea.Width / 2 - size1.Width / 2, diagrammArea.Y + diagrammArea.Height + 30);

            // Temperature lines fall on multiples of 5 degrees. MinScale 20 and MaxScale 80 on a
            // 520 px plot give 60 / 10 = 6, rounded to 10, so lines appear at 20, 30 and so on up
            // to 80.
            dy = (MaxTemp-MinTemp) / (diagrammArea.Width / 50);
            dy = (int)(dy / 5) * 5 + 5;
            if (dy > 0)
            {
                for (double temp = MinTemp; temp <= MaxTemp; temp += dy)
                {
                    g.DrawLine(Pens.Silver, GetThermPos(temp, 0), GetThermPos(temp, MaxKv));

                    string label = String.Format("{0:0}", temp);
                    size1 = g.MeasureString(label, font);
                    Point pitch = GetThermPos(temp, 0);
                    g.DrawString(label, font, Brushes.Black, pitch.X - size1.Width / 2, pitch.Y + 10);
                }
            }

            g.DrawRectangle(Pens.Black, diagrammArea);
            g.Clip = new Region(diagrammArea);

            // There is nothing to plot for an empty line, and this early return also skips the
            // valve image.
            if (defaultlist.Count == 0)
                return;

            // Points are joined in list order, without sorting by temperature.
            Point lastPoint = GetThermPos(defaultlist[0].Key, defaultlist[0].Value);
            for (int i = 1; i < defaultlist.Count; i++)
            {
                Point point = GetThermPos(defaultlist[i].Key, defaultlist[i].Value);
                g.DrawLine(Pens.Navy, lastPoint, point);
                lastPoint = point;
            }

            if (valve.Image != null)
            {
                Image image = valve.Image;
                // Right-aligned with a 2 px margin inside the plot's top-right corner.
                Point point = new Point(diagrammArea.Right - image.Size.Width - 2, diagrammArea.Top + 2);
                g.DrawImage(image, point);
            }
        }

		public void PaintValve(Graphics g, Size size, DBValve valve)
		{
            // Adjustment 0 is requested here. Keys go on the horizontal axis and values on kv, and
            // the maxima of both set the axis ranges.
            DCSInterfaces.KeyValueList kvlist = valve.IValve.GetCharacteristicLine(0);
            MaxKv = 0;
            MaxPv = 0;
            foreach (DCSInterfaces.KeyValue key in kvlist)
            {
                if (key.Value > MaxKv)
                    MaxKv = key.Value;
                if (key.Key > MaxPv)
                    MaxPv = key.Key;
            }
            // Both maxima become the next whole number above, so 4.6 gives 5.
            MaxKv = (int)(MaxKv / 1) + 1;
            MaxPv = (int)(MaxPv / 1) + 1;

            diagrammArea = new Rectangle(60, 30, size.Width - 80, size.Height - 80);
			scale = new SizeF(diagrammArea.Width, diagrammArea.Height);
			factorPv = scale.Width / MaxPv;
			factorKv = scale.Height / MaxKv;

			Font font = new Font("Arial", 8);
			Font fontBold = new Font("Arial", 10, FontStyle.Italic);
			Font fontTitle = new Font("Arial", 8, FontStyle.Italic);
			Font fontBig = new Font("Arial", 12, FontStyle.Bold);
			string title = string.Format(Resources.DCSValvePictureCreator_Title, valve.ID, valve.DN);
			SizeF size1 = g.MeasureString(title, fontTitle);
			g.DrawString(title, fontTitle, Brushes.Black, diagrammArea.X + diagrammArea.Width / 2 - size1.Width / 2, 6.0f);

            double dy = MaxKv / (diagrammArea.Height / 25);
            dy = (int)(dy / 0.1) * 0.1 + 0.1;
			if (dy > 0)
			{
				for (double kv = 0; kv <= MaxKv; kv += dy)
				{
					g.DrawLine(Pens.Silver, GetPos(0, kv), GetPos(MaxPv, kv));

					string label = String.Format("{0:0.0}", kv);
					size1 = g.MeasureString(label, font);
					Point pitch = GetPos(0, kv);
					g.DrawString(label, font, Brushes.Black, pitch.X - 5 - size1.Width, pitch.Y - size1.Height / 2);
				}
			}
			System.Drawing.Drawing2D.Matrix curMatrix = g.Transform;

			string kvLabel = Resources.DCSValvePictureCreator_KV;
			size1 = g.MeasureString(kvLabel, fontBold);
			g.RotateTransform(270);
			g.DrawString(kvLabel, fontBold, Brushes.Black, -diagrammArea.Y - diagrammArea.Height / 2 - size1.Width / 2, 10);

			g.Transform = curMatrix;

			string pressLabel = Resources.DCSValvePictureCreator_PV;
			size1 = g.MeasureString(pressLabel, fontBold);
			g.DrawString(pressLabel, fontBold, Brushes.Black, diagrammArea.X + diagrammArea.Width / 2 - size1.Width / 2, diagrammArea.Y + diagrammArea.Height + 30);

            // Aims at one line per 30 px with 0.5 steps: 520 / 30 = 17 in integer division, so
            // MaxPv 5 gives 0.29, rounded to 0.5.
            dy = MaxPv / (diagrammArea.Width / 30);
            dy = (int)(dy / 0.5) * 0.5 + 0.5;
			if (dy > 0)
			{
				for (double p = 0; p <= MaxPv; p += dy)
				{
					g.DrawLine(Pens.Silver, GetPos(p, 0), GetPos(p, MaxKv));

					string label = String.Format("{0:0.0}", p);
					size1 = g.MeasureString(label, font);
					Point pitch = GetPos(p,0);
					g.DrawString(label, font, Brushes.Black, pitch.X - size1.Width / 2, pitch.Y + 10);
				}
			}

			g.DrawRectangle(Pens.Black, diagrammArea);
			g.Clip = new Region(diagrammArea);

            // An empty line returns before the polyline and the image are drawn.
            if (kvlist.Count == 0)
                return;

            Point lastPoint = GetPos(kvlist[0].Key, kvlist[0].Value);
            for (int i = 1; i < kvlist.Count; i++)
            {
                Point point = GetPos(kvlist[i].Key, kvlist[i].Value);
                g.DrawLine(Pens.Navy, lastPoint, point);
                lastPoint = point;
            }

			if (valve.Image != null)
			{
				Image image = valve.Image;
				Point point = new Point(diagrammArea.Right - image.Size.Width - 2, diagrammArea.Top + 2);
				g.DrawImage(image, point);
			}
		}
	}
}
