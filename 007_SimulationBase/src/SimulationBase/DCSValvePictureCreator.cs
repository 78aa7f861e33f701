/*
 * Draws a valve's characteristic diagram with GDI+, either onto a caller's Graphics or into a new
 * bitmap. Paint first checks whether there is data to show. It then dispatches on the valve's
 * exact runtime type to a thermal diagram (Kv over temperature) or a plain one (Kv over Pv). Each
 * painter recomputes the shared range fields, diagram rectangle and scale factors before drawing
 * anything. GetThermPos and GetPos read those fields, so they are only valid after the matching
 * painter has set them.
 */
using System;
using System.Drawing;
using DCSInterfaces;


namespace Talrovel.SimulationBase
{
  internal class DCSValvePictureCreator
  {
    private Talrovel.SimulationBase.Symbols.BaseValve valve;

    /// <summary>
    /// Axis limits and scale factors are instance state, overwritten on every paint call and read
    /// by the coordinate helpers.
    /// </summary>
    private double MaxKv;
    private double MaxPv;
    private double MinTemp;
    private double MaxTemp;

    private Rectangle diagrammArea;

    private SizeF scale;
    private double factorTemp;
    private double factorKv;
    private double factorPv;

    public DCSValvePictureCreator(Talrovel.SimulationBase.Symbols.BaseValve valve)
    {
      this.valve = valve;
    }

    /// <summary>
    /// Maps temperature to x, offset from MinTemp, and Kv to y, inverted because screen y grows
    /// downward. With an area of (60, 30, 320, 220), MinTemp 20 and factorTemp 4, a temperature of
    /// 50 gives x = 60 + 120 = 180.
    /// </summary>
    private Point GetThermPos(double Temp, double Kv)
    {
      int x = diagrammArea.X + (int)((Temp - MinTemp) * factorTemp);
      int y = diagrammArea.Y + diagrammArea.Height - (int)(Kv * factorKv);
      return new Point(x, y);
    }
    
    /// <summary>
    /// The caller owns the returned bitmap. The white fill is needed because a new Bitmap starts
    /// transparent. ForceView is false, so the data check in Paint applies.
    /// </summary>
    public Bitmap CreateBitmap(Size size)
    {
      Bitmap bm = new Bitmap(size.Width, size.Height);
      Graphics g = Graphics.FromImage(bm);
      g.FillRectangle(Brushes.White, new Rectangle(0, 0, size.Width, size.Height));
      Paint(g, size, false);
      return bm;
    }

    public void Paint(Graphics g, Size size, bool ForceView)
    {
      // Shows a centered "no data" text instead of a diagram when there is no valve or valves are
      // disabled. It also does so when the boiler is neither simulated nor running, unless
      // ForceView overrides that case.
      if (valve == null ||
        valve.Section.Boiler.DCSData.DisableValves ||
        (!valve.Section.Boiler.DCSData.IsSimulated && !valve.Section.Boiler.DCSData.SimulationRunning && !ForceView)
      )
      {
        Font font = new Font("Arial", 8);
        String text = Properties.Resources.PictureCreator_NoData;
        SizeF bounds = g.MeasureString(text, font);
        g.DrawString(text, font, Brushes.Firebrick, size.Width / 2 - bounds.Width / 2, size.Height / 2 - bounds.Height / 2);
        return;
      }

      // The types are compared exactly, so a subtype of ThermValve or Valve matches neither branch
      // and nothing more is drawn.
      if (valve.GetType() == typeof(Talrovel.SimulationBase.Symbols.ThermValve))
      {
        PaintThermValve(g, size);
      }
      if (valve.GetType() == typeof(Talrovel.SimulationBase.Symbols.Valve))
      {
        PaintValve(g, size);
      }

    }

    public void PaintThermValve(Graphics g, Size size)
    {
      Talrovel.SimulationBase.Symbols.ThermValve tv = (Talrovel.SimulationBase.Symbols.ThermValve)valve;

      if (tv.DBValve == null)
      {
        return;
      }

      // Min/Max-Werte bestimmen
      KeyValueList points = tv.DBValve.IValve.GetCharacteristicLine(tv.DBValve.MaxAdjustment);
      KeyValueList actPoints = tv.DBValve.IValve.GetCharacteristicLine(tv.Adjustment);

      MaxKv = 0;
      foreach (KeyValue kv in points)
      {
        if (kv.Value > MaxKv)
        {
          MaxKv = kv.Value;
        }
      }
      // Truncates and adds one, so 3.4 becomes 4 and 3.0 becomes 4. MaxKv is therefore at least 1
      // and factorKv never divides by zero, even for an empty curve.
      MaxKv = (int)(MaxKv / 1) + 1;
      // The range is widened so the actual temperature and the setpoint sit at least one degree
      // inside it. MaxTemp - MinTemp is therefore at least 2.
      MaxTemp = Math.Max(Math.Max((double)tv.DBValve.MaxScale, tv.Temp + 1), tv.TempSoll + 1);
      MinTemp = Math.Min(Math.Min((double)tv.DBValve.MinScale, tv.Temp - 1), tv.TempSoll - 1);

      // Margins are 60 px left, 30 px top, 20 px right and 50 px bottom, leaving room for the
      // title, tick labels and axis captions.
      diagrammArea = new Rectangle(60, 30, size.Width - 80, size.Height - 80);
      scale = new SizeF(diagrammArea.Width, diagrammArea.Height);
      factorTemp = scale.Width / (MaxTemp - MinTemp);
      factorKv = scale.Height / MaxKv;
      using (Font f = new Font("Arial", 8))
      using (Font fi = new Font("Arial", 10, FontStyle.Italic))
      using (Font fis = new Font("Arial", 8, FontStyle.Italic))
      using (Font fs = new Font("Arial", 12, FontStyle.Bold))
      {

        // Title
        string title = string.Format(Properties.Resources.DCSValvePictureCreator_TV_Title, valve.ID, valve.DN);
        SizeF size2 = g.MeasureString(title, fis);
        g.DrawString(title, fis, Brushes.Black, diagrammArea.X + diagrammArea.Width / 2 - size2.Width / 2, 6);

        // Ordinate
        double v = MaxKv / (diagrammArea.Height / 25);
        v = (int)(v / 0.1) * 0.1 + 0.1;
        if (v > 0)
        {
          for (double temp = 0; temp <= MaxKv; temp += v)
          {
            g.DrawLine(Pens.Silver, GetThermPos(MinTemp, temp), GetThermPos(MaxTemp, temp));
            string aa = string.Format("{0:0.0}", temp);
            size2 = g.MeasureString(aa, f);
            Point pp = GetThermPos(MinTemp, temp);
            g.DrawString(aa, f, Brushes.Black, pp.X - 5 - size2.Width, pp.Y - size2.Height / 2);
          }
        }

        // Saves the transform, rotates 270 degrees so the Kv caption reads bottom-to-top, then
        // restores it. In the rotated frame the vertical center becomes a negative x.
        System.Drawing.Drawing2D.Matrix m = g.Transform;
        string kv = Properties.Resources.DCSValvePictureCreator_TV_kv;
        size2 = g.MeasureString(kv, fi);
        g.RotateTransform(270);
        g.DrawString(kv, fi, Brushes.Black, -diagrammArea.Y - diagrammArea.Height / 2 - size2.Width / 2, 10);
        g.Transform = m;
        string text = Properties.Resources.DCSValvePictureCreator_TV_Temp;
        size2 = g.MeasureString(text, fi);
        g.DrawString(text, fi, Brushes.Black, diagrammArea.X + diagrammArea.Width / 2 - size2.Width / 2, diagrammArea.Y + diagrammArea.Height + 30);

        // Abszisse
        v = (MaxTemp - MinTemp) / (diagrammArea.Width / 50);
        v = (int)(v / 5) * 5 + 5;

        if (v > 0)
        {
          for (double temp = MinTemp; temp <= MaxTemp; temp += v)
          {
            g.DrawLine(Pens.Silver, GetThermPos(temp, 0), GetThermPos(temp, MaxKv));
            string aa = string.Format("{0:0}", temp);
            size2 = g.MeasureString(aa, f);
            Point pp = GetThermPos(temp, 0);
            g.DrawString(aa, f, Brushes.Black, pp.X - size2.Width / 2, pp.Y + 10);
          }
        }

        g.DrawRectangle(Pens.Black, diagrammArea);

        if (tv.Active)
        {
          // Clipping to the frame cuts off curve segments and markers that fall outside the axis
          // ranges.
          g.Clip = new Region(diagrammArea);
          // An empty curve returns here, before the markers and the icon are drawn.
          if (actPoints.Count == 0)
          {
            return;
          }

          // The curve for the current Adjustment is drawn as a polyline, with Key used as
          // temperature and Value as Kv.
          Point oldPoint = GetThermPos((double)actPoints[0].Key, (double)actPoints[0].Value);
          for (int i = 1; i < actPoints.Count; i++)
          {
            Point newPoint = GetThermPos((double)actPoints[i].Key, (double)actPoints[i].Value);
            g.DrawLine(Pens.Navy, oldPoint, newPoint);
            oldPoint = newPoint;
          }

          // The blue marker plots the section temperature against the current Kv. The red marker
          // plots the setpoint temperature against KvSoll.
          Point ff = GetThermPos(tv.Section.T, tv.Kv);
          g.FillRectangle(Brushes.Blue, ff.X - 3, ff.Y - 3, 6, 6);
          ff = GetThermPos(tv.TempSoll, tv.KvSoll);
          g.FillRectangle(Brushes.Red, ff.X - 3, ff.Y - 3, 6, 6);
        }
        else
        {
          string aus = Properties.Resources.DCSValvePictureCreator_Deactive;
          SizeF aaa = g.MeasureString(aus, fs);
          g.DrawString(aus, fs, Brushes.Firebrick, diagrammArea.X + diagrammArea.Width / 2 - aaa.Width / 2, diagrammArea.Y + diagrammArea.Height / 2 - aaa.Height / 2);
        }

        // The icon is placed in the frame's top-right corner, inset by 2 px.
        if (tv.DBValve.Image != null)
        {
          Image tImage = valve.DBValve.Image;
          Point icoPos = new Point(diagrammArea.Right - tImage.Size.Width - 2, diagrammArea.Top + 2);
          g.DrawImage(tImage, icoPos);
        }
      }
    }

    /// <summary>
    /// Unlike GetThermPos, the x axis starts at zero, so Pv is scaled without an offset.
    /// </summary>
    private Point GetPos(double Pv, double Kv)
    {
      int x = diagrammArea.X + (int)(Pv * factorPv);
      int y = diagrammArea.Y + diagrammArea.Height - (int)(Kv * factorKv);
      return new Point(x, y);
    }

    public void PaintValve(Graphics g, Size size)
    {
      Talrovel.SimulationBase.Symbols.Valve tv = (Talrovel.SimulationBase.Symbols.Valve)valve;

      if (tv.DBValve == null)
      {
        return;
      }

      // Min/Max-Werte bestimmen
      KeyValueList points = tv.DBValve.IValve.GetCharacteristicLine(0);


      MaxKv = 0;
      MaxPv = 0;
      foreach (KeyValue kv in points)
      {
        if (kv.Value > MaxKv)
        {
          MaxKv = kv.Value;
        }
        if (kv.Key > MaxPv)
        {
          MaxPv = kv.Key;
        }
      }
      // Both maxima are truncated plus one, so factorPv and factorKv have non-zero divisors.
      MaxKv = (int)(MaxKv / 1) + 1;
      MaxPv = (int)(MaxPv / 1) + 1;
      diagrammArea = new Rectangle(60, 30, size.Width - 80, size.Height - 80);
      scale = new SizeF(diagrammArea.Width, diagrammArea.Height);
      factorPv = scale.Width / MaxPv;
      factorKv = scale.Height / MaxKv;

      using (Font f = new Font("Arial", 8))
      using (Font fi = new Font("Arial", 10, FontStyle.Italic))
      using (Font fis = new Font("Arial", 8, FontStyle.Italic))
      using (Font fs = new Font("Arial", 12, FontStyle.Bold))
      {

        // Title
        string title = string.Format(Properties.Resources.DCSValvePictureCreator_Title, valve.ID, valve.DN);
        SizeF size2 = g.MeasureString(title, fis);
        g.DrawString(title, fis, Brushes.Black, diagrammArea.X + diagrammArea.Width / 2 - size2.Width / 2, 6);

        // Ordinate
        double v = MaxKv / (diagrammArea.Height / 25);
        v = (int)(v / 0.1) * 0.1 + 0.1;
        if (v > 0)
        {
          for (double temp = 0; temp <= MaxKv; temp += v)
          {
            g.DrawLine(Pens.Silver, GetPos(0, temp), GetPos(MaxPv, temp));
            string aa = string.Format("{0:0.0}", temp);
            size2 = g.MeasureString(aa, f);
            Point pp = GetPos(0, temp);
            g.DrawString(aa, f, Brushes.Black, pp.X - 5 - size2.Width, pp.Y - size2.Height / 2);
          }
        }

        System.Drawing.Drawing2D.Matrix m = g.Transform;
        string kv = Properties.Resources.DCSValvePictureCreator_KV;
        size2 = g.MeasureString(kv, fi);
        g.RotateTransform(270);
        g.DrawString(kv, fi, Brushes.Black, -diagrammArea.Y - diagrammArea.Height / 2 - size2.Width / 2, 10);
        g.Transform = m;
        string text = Properties.Resources.DCSValvePictureCreator_PV;
        size2 = g.MeasureString(text, fi);
        g.DrawString(text, fi, Brushes.Black, diagrammArea.X + diagrammArea.Width / 2 - size2.Width / 2, diagrammArea.Y + diagrammArea.Height + 30);

        // Abszisse
        v = MaxPv / (diagrammArea.Width / 30);
        v = (int)(v / 0.5) * 0.5 + 0.5;

        if (v > 0)
        {
          for (double temp = 0; temp <= MaxPv; temp += v)
          {
            g.DrawLine(Pens.Silver, GetPos(temp, 0), GetPos(temp, MaxKv));
            string aa = string.Format("{0:0.0}", temp);
            size2 = g.MeasureString(aa, f);
            Point pp = GetPos(temp, 0);
            g.DrawString(aa, f, Brushes.Black, pp.X - size2.Width / 2, pp.Y + 10);
          }
        }

        g.DrawRectangle(Pens.Black, diagrammArea);

        if (tv.Active)
        {
          g.Clip = new Region(diagrammArea);

          // With no curve points, the operating point and the icon are skipped.
          if (points.Count == 0)
          {
            return;
          }

          Point oldPoint = GetPos((double)points[0].Key, (double)points[0].Value);
          for (int i = 1; i < points.Count; i++)
          {
            Point newPoint = GetPos((double)points[i].Key, (double)points[i].Value);
            g.DrawLine(Pens.Navy, oldPoint, newPoint);
            oldPoint = newPoint;
          }

          // The operating point (Pv, KvSoll) gets dropped lines to the left and bottom frame
          // edges, so its values can be read off both axes.
          Point ff = GetPos(tv.Pv, tv.KvSoll);
          g.DrawLine(Pens.Firebrick, ff.X, ff.Y, diagrammArea.Left, ff.Y);
          g.DrawLine(Pens.Firebrick, ff.X, ff.Y, ff.X, diagrammArea.Bottom);
          g.FillRectangle(Brushes.Blue, ff.X - 3, ff.Y - 3, 6, 6);
        }
        else
        {
          string aus = Properties.Resources.DCSValvePictureCreator_Deactive;
          SizeF aaa = g.MeasureString(aus, fs);
          g.DrawString(aus, fs, Brushes.Firebrick, diagrammArea.X + diagrammArea.Width / 2 - aaa.Width / 2, diagrammArea.Y + diagrammArea.Height / 2 - aaa.Height / 2);
        }

        if (tv.DBValve.Image != null)
        {
          Image tImage = valve.DBValve.Image;
          Point icoPos = new Point(diagrammArea.Right - tImage.Size.Width - 2, diagrammArea.Top + 2);
          g.DrawImage(tImage, icoPos);
        }
      }
    }
  }
}
