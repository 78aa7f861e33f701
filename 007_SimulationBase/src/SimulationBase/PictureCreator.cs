using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using Talrovel.SimulationBase.Symbols;
using Talrovel.SimulationBase.Properties;
using DCSInterfaces;

namespace Talrovel.SimulationBase
{
  #region classe per realizzare il grafico delle pressioni di una diramazione

  internal class BranchPictureCreator
  {
    private FlowSplitter branch;
    private double MaxP;
    private double MaxL;
    private Rectangle diagrammArea;
    private SizeF scale;
    private double factorL;
    private double factorP;

    public BranchPictureCreator(FlowSplitter branch)
    {
      this.branch = branch;
    }

    /// <summary>
    /// Clamps to the axis ranges and flips y, because screen y grows downward. Example: MaxP 5 and
    /// height 200 give factorP 40, so p = 2 lands 80 px above the bottom edge.
    /// </summary>
    private Point GetPressureLinePos(double l, double p)
    {
      p = Math.Min(p, MaxP);
      p = Math.Max(p, 0);
      l = Math.Min(l, MaxL);
      l = Math.Max(l, 0);
      int x = diagrammArea.X + (int)(l * factorL);
      int y = diagrammArea.Y + diagrammArea.Height - (int)(p * factorP);
      return new Point(x, y);
    }

    public Bitmap CreatePressureLineBitmap(Size size)
    {
      Bitmap bmp = new Bitmap(size.Width, size.Height);
      Graphics g = Graphics.FromImage(bmp);
      g.FillRectangle(Brushes.White, new Rectangle(0, 0, size.Width, size.Height));
      PaintPressureLine(g, size);
      return bmp;
    }

    public void PaintPressureLine(Graphics g, Size size)
    {
      if (branch == null)
      {
        Font fontn = new Font("Arial", 8);
        string txtn = Resources.PictureCreator_NoData;
        SizeF tsn = g.MeasureString(txtn, fontn);
        g.DrawString(txtn, fontn, Brushes.Firebrick, size.Width / 2 - tsn.Width / 2, size.Height / 2 - tsn.Height / 2);

        return;
      }
      double delp1;
      // Without a positive Vs_ls on the section, the scale comes from the DB branch's MaxScale.
      if (branch.Section.Vs_ls > 0)
        delp1 = branch.Section.Vs_ls;
      else
        delp1 = branch.DBBranch.MaxScale;

      // Rounds down to a 0.1 step, then adds 0.1 so the scale sits above the value. Example: 0.34
      // becomes 0.4.
      delp1 = (int)(delp1 / 0.1) * 0.1 + 0.1;

      MaxP = Math.Max(branch.GetP(delp1), branch.GetDP(delp1));
      // For a non-negative input this gives a whole number of at least 1, so factorP never divides
      // by zero. Example: 3.2 becomes 4.
      MaxP = (int)(MaxP / 1) + 1;

      MaxL = 0;
      foreach (Section s in branch.Sections)
        MaxL += s.Length;
      // Rounds up to the next multiple of 10 above the total length. Example: 37 becomes 40 and 40
      // becomes 50.
      MaxL = (int)(MaxL / 10) * 10 + 10;

      // Margins are 60 px left, 30 top, 20 right and 50 bottom, leaving room for axis labels and
      // the title.
      diagrammArea = new Rectangle(60, 30, size.Width - 80, size.Height - 80);
      scale = new SizeF(diagrammArea.Width, diagrammArea.Height);
      factorL = scale.Width / MaxL;
      factorP = scale.Height / MaxP;

      // Creiamo i font con le dimensioni per i diversi tipi di testo
      Font font = new Font("Arial", 8);
      Font fontb = new Font("Arial", 10, FontStyle.Italic);

      // Creiamo il testo del titolo e misuriamo le sue dimensioni
      string txt = String.Format(Resources.BranchPictureCreatore_Title, branch.Section.ID);
      SizeF ts = g.MeasureString(txt, fontb);
      g.DrawString(txt, fontb, Brushes.Black, diagrammArea.X + diagrammArea.Width / 2 - ts.Width / 2, 6);

      // Aims for about one grid line per 25 px, rounded up to a whole pressure unit. Example: MaxP
      // 12 and height 200 give 12 / 8 = 1.5, so a step of 2.
      double divy = (MaxP / (diagrammArea.Height / 25));
      divy = (int)(divy / 1) + 1;
      if (divy > 0)
        for (double val = 0; val <= MaxP; val += divy)
        {
          g.DrawLine(Pens.Silver, GetPressureLinePos(0, val), GetPressureLinePos(MaxL, val));
          string txt5 = String.Format("{0:0}", val);
          ts = g.MeasureString(txt5, font);
          Point pt5 = GetPressureLinePos(0, val);
          g.DrawString(txt5, font, Brushes.Black, pt5.X - 5 - ts.Width, pt5.Y - ts.Height / 2);
        }

      // Testo rotato in verticale
      Matrix origMatrix = g.Transform;
      string s2 = Resources.BranchPictureCreator_Pressure;
      ts = g.MeasureString(s2, fontb);
      // Rotating by 270 degrees makes the label read bottom to top. In the rotated frame the
      // negative x value is the vertical position, and the old transform is restored so later
      // drawing is not rotated.
      g.RotateTransform(270);
      g.DrawString(s2, fontb, Brushes.Black, -diagrammArea.Y - diagrammArea.Height / 2 - ts.Width / 2, 10);
      g.Transform = origMatrix;

      string txt2 = Resources.BranchPictureCreator_Lenght;
      ts = g.MeasureString(txt2, fontb);
      g.DrawString(txt2, fontb, Brushes.Black, diagrammArea.X + diagrammArea.Width / 2 - ts.Width / 2, diagrammArea.Y + diagrammArea.Height + 30);

      // Aims for about one grid line per 50 px, rounded up to a multiple of 10. Example: MaxL 120
      // and width 400 give 15, so a step of 20.
      divy = (MaxL / (diagrammArea.Width / 50));
      divy = (int)(divy / 10) * 10 + 10;
      if (divy > 0)
        for (double val = 0; val <= MaxL; val += divy)
        {
          g.DrawLine(Pens.Silver, GetPressureLinePos(val, 0), GetPressureLinePos(val, MaxP));
          string txt4 = String.Format("{0:0}", val);
          ts = g.MeasureString(txt4, font);
          Point pt4 = GetPressureLinePos(val, 0);
          g.DrawString(txt4, font, Brushes.Black, pt4.X - ts.Width / 2, pt4.Y + 10);
        }

      g.DrawRectangle(Pens.Black, diagrammArea);

      // Definiamo le immagini delle frecce che indicano le valvole nel grafico
      Bitmap L_img = Resources.Arrow_L;
      L_img.MakeTransparent(Color.White);
      Bitmap R_img = Resources.Arrow_R;
      R_img.MakeTransparent(Color.White);

      // The clip keeps the pressure line and the valve images inside the axes.
      g.Clip = new Region(diagrammArea);
      double x = 0;
      double y = 0;
      Point start = GetPressureLinePos(x, y);
      foreach (Section sec in branch.Sections)
      {
        // Definiamo il pen per il disegno a seconda del tipo di sezione se mandata, ritorno o circolazione.
        // Inoltre il disegno delle valvole è disabilitabile
        Pen p = null;
        switch (sec.Layer)
        {
          case SectionLayer.TWW: p = new Pen(Color.Red, 2); break;
          case SectionLayer.TWZ: p = new Pen(Color.Purple, 2); break;
          default: p = new Pen(Color.DarkGreen, 2); break;
        }
        if (!sec.Data.DisableValves)
        {
          // Disegna la valvole di pressione due vie
          foreach (Valve v in sec.Valves)
          {
            if (!v.Active)
              continue;
            // A valve occupies a single point along the length, so only the pressure grows and the
            // step is drawn vertically.
            x += 0;
            y += v.P;
            Point p2 = GetPressureLinePos(x, y);
            g.DrawLine(p, start, p2);
            if (v.DBValve != null && v.DBValve.Image != null)
            {
              Point pt_img = new Point(p2.X, (p2.Y - start.Y) / 2 + start.Y);
              Image img = v.DBValve.Image;
              // The image is placed at the midpoint of the step. If the arrow and image would pass
              // the right edge, they are mirrored to the left using the right-pointing arrow.
              if (pt_img.X + L_img.Width + img.Size.Width > diagrammArea.Left + diagrammArea.Width)
              {
                g.DrawImage(R_img, pt_img.X - R_img.Width, pt_img.Y - R_img.Height / 2);
                g.DrawImage(img, pt_img.X - R_img.Width - img.Size.Width, pt_img.Y - img.Size.Height / 2);
              }
              else
              {
                g.DrawImage(L_img, pt_img.X, pt_img.Y - L_img.Height / 2);
                g.DrawImage(img, pt_img.X + L_img.Width, pt_img.Y - img.Size.Height / 2);
              }
            }
            start = p2;
          }
        }
        if (!sec.Data.DisableValves)
        {
          // Disegna le valvole termiche
          foreach (ThermValve v in sec.ThermValves)
          {
            if (!v.Active)
              continue;
            x += 0;
            y += v.P;
            Point p2 = GetPressureLinePos(x, y);
            g.DrawLine(p, start, p2);
            if (v.DBValve != null && v.DBValve.Image != null)
            {
              Point pt_img = new Point(p2.X, (p2.Y - start.Y) / 2 + start.Y);
              Image img = v.DBValve.Image;
              if (pt_img.X + L_img.Width + img.Size.Width > diagrammArea.Left + diagrammArea.Width)
              {
                g.DrawImage(R_img, pt_img.X - R_img.Width, pt_img.Y - R_img.Height / 2);
                g.DrawImage(img, pt_img.X - R_img.Width - img.Size.Width, pt_img.Y - img.Size.Height / 2);
              }
              else
              {
                g.DrawImage(L_img, pt_img.X, pt_img.Y - L_img.Height / 2);
                g.DrawImage(img, pt_img.X + L_img.Width, pt_img.Y - img.Size.Height / 2);
              }

            }
            start = p2;
          }
        }
        x += sec.Length;
        // At the end of each section the line advances by the section length and rises by its RxLZ
        // plus pApp, so y is the cumulative pressure along the branch.
        y += sec.RxLZ + sec.pApp;
        Point p3 = GetPressureLinePos(x, y);
        g.DrawLine(p, start, p3);
        start = p3;
      }

      x = 0;
      y = 0;
      // A second pass marks each section end at the cumulative DeltaP.
      foreach (Section sec in branch.Sections)
      {
        x += sec.Length;
        y += sec.DeltaP;
        Point p = GetPressureLinePos(x, y);
        g.DrawRectangle(Pens.Black, p.X - 3, p.Y - 3, 6, 6);
      }
    }
  }

  #endregion

  #region classe per le temperature dei collettori ACS
  internal class DCSInlinerPictureCreator
  {
    #region Fields
    private Flowpath flowpath;
    private double MaxT;
    private double MinT;
    private double MaxL;
    private Rectangle diagrammArea;
    private SizeF scale;
    private double factorL;
    private double factorT;
    #endregion

    #region Constructor
    public DCSInlinerPictureCreator(Flowpath flowpath) {
      this.flowpath = flowpath;
    }
    #endregion
    #region Private
    /// <summary>
    /// Questo metodo trova le coordinate del grafico inliner
    /// </summary>
    /// <param name="l">lunghezza della sezione del percorso</param>
    /// <param name="t">Temperatura della sezione del percorso</param>
    /// <returns>Ritorna il punto del grafico, in cui la temperatura viene traslata della temperatura minima. Se il punto ha una coordinata y negativa essa viene messa a 0  </returns>
    private Point GetPos(double l, double t) {


      // The axes are swapped compared with the pressure chart: temperature runs along x, shifted
      // by MinT, and length runs along y. Only negative y is clamped; other out-of-range points
      // are cut off by the clip during drawing.
      int x = diagrammArea.X + (int)((t - MinT) * factorT);
      int y = diagrammArea.Y + diagrammArea.Height - (int)(l * factorL);
      if (y < 0) y = 0;
      return new Point(x, y);
    }
    #endregion
    #region Public
    /// <summary>
    /// Questa funzione instanzia una nuova bitmap e crea e ne ritorna l'immagine inliner
    /// </summary>
    /// <param name="size">La dimensione della Bitmap stessa</param>
    /// <returns>Immagine inliner</returns>
    public Bitmap CreateInlinerBitmap(Size size){
      Bitmap bmp = new Bitmap(size.Width, size.Height);
      Graphics g = Graphics.FromImage(bmp);
      g.FillRectangle(Brushes.White, new Rectangle(0, 0, size.Width, size.Height));
      PaintThermLine(g, size);
      return bmp;
    }
    /// <summary>
    /// Questo metodo realizza il grafico del cilco inliner, 
    /// calcola preventivamente le minime e le massime temperature e le lunghezze dei percorsi del boiler
    /// </summary>
    /// <param name="g">Il graphics in cui viene disegnato il grafico</param>
    /// <param name="size">Dimensione del grafico</param>
    public void PaintThermLine(Graphics g, Size size) {
      // se non c'è un percorso o un boiler oppure non c'è una simulazione allora viene mostrato un messaggio di errore
      // ed esce dalla funzione.
      if ((flowpath == null) || (flowpath.Boiler == null) || ((flowpath.Data.IsSimulated == false) && (flowpath.Data.SimulationRunning == false))) {

        Font fontn = new Font("Arial", 8);
        string txt = Resources.PictureCreator_NoData;
        SizeF tsn = g.MeasureString(txt, fontn);
        g.DrawString(txt, fontn, Brushes.Firebrick, size.Width / 2 - tsn.Width / 2, size.Height / 2 - tsn.Height / 2);

        return;
      }

      SectionList sections_inline = new SectionList();
      MaxL = 0;
      // MinT and MaxT start as sentinels so the first inliner section replaces both.
      MinT = 1000;
      MaxT = 0;
      foreach (Section sec in flowpath.Sections) //si scorrono le sezioni del percorso corrente
        if (sec.InlinerSections.Count > 0) { // Se nella sezione si trova almeno un collettore.
          sections_inline.Add(sec); // si aggiunge alla lista sections_inline
        }

      // The ranges are collected over every flowpath of the boiler, not just this one, so all
      // flowpaths of a boiler are drawn on the same scale.
      foreach (Flowpath fp in flowpath.Boiler.Flowpathes) { // si scorrono i percorsi contenuti nel boiler attuale 
        double l = 0;
        foreach (Section s in fp.Sections) { // si scorrono le sezioni dei percorsi
          if (s.InlinerSections.Count > 0) { // se nella sezione si trova almeno un collettore...
            // Only TWW sections extend the length axis. Sections in other layers are drawn running
            // back (x decreases below) and add no length.
            if (s.Layer == SectionLayer.TWW)
              l += s.Length;
            if (s.T > MaxT) MaxT = s.T;
            if (s.Tww < MinT) MinT = s.Tww;
          }
        }
        if (l > MaxL) MaxL = l;
      }

      // This check must stay before the ranges are used; with no inliner section MinT would still
      // be 1000.
      if (sections_inline.Count == 0) {
        Font fontn = new Font("Arial", 8);
        string txt = Resources.DCSInlinerPictureCreator_InlinerNotAvailable;
        SizeF tsn = g.MeasureString(txt, fontn);
        g.DrawString(txt, fontn, Brushes.Firebrick, size.Width / 2 - tsn.Width / 2, size.Height / 2 - tsn.Height / 2);
        return;
      }

      // Rounds to even steps: MaxT 57.3 becomes 58 and MinT 51.7 becomes 50. For non-negative
      // values with MaxT >= MinT, the span is at least 2, so factorT is finite.
      MaxT = (int)(MaxT / 2) * 2 + 2;
      MinT = (int)(MinT / 2) * 2;
      MaxL = (int)(MaxL / 2) * 2 + 2;

      diagrammArea = new Rectangle(60, 30, size.Width - 80, size.Height - 80);
      scale = new SizeF(diagrammArea.Width, diagrammArea.Height);
      factorL = scale.Height / MaxL;
      factorT = scale.Width / (MaxT - MinT);

      // Creiamo i font con le dimensioni per i diversi tipi di testo
      Font font  = new Font("Arial", 8);
      Font fontb = new Font("Arial", 10, FontStyle.Italic);

      string txt2 = String.Format(Resources.DCSInlinerPictureCreator_Title, flowpath.ID);
      SizeF ts = g.MeasureString(txt2, fontb);
      g.DrawString(txt2, fontb, Brushes.Black, diagrammArea.X + diagrammArea.Width / 2 - ts.Width / 2, 6);

      Region oldClip = g.Clip;
      g.Clip = new Region(diagrammArea);
      // Disegna il gradiente di temperatura ipotizzato
      if (flowpath.Data.Mode != DCSDataMode.Disinfect) {
        Point p1gg = GetPos(MaxL, flowpath.Boiler.Tww - flowpath.Data.MaxTempDiff);
        Point p2gg = GetPos(0, flowpath.Boiler.Tww);
        Rectangle rggg = new Rectangle(p1gg, new Size(p2gg.X - p1gg.X, p2gg.Y - p1gg.Y));
        g.FillRectangle(Brushes.LightGreen, rggg);
      }
      else {
        Point p1gg = GetPos(MaxL, Math.Max(70, MinT));
        Point p2gg = GetPos(0, MaxT);
        Rectangle rggg = new Rectangle(p1gg, new Size(p2gg.X - p1gg.X, p2gg.Y - p1gg.Y));
        g.FillRectangle(Brushes.LightGreen, rggg);
      }
      // The clip is restored so the axes and labels can be drawn outside the diagram area.
      g.Clip = oldClip;

      // Aims for about one vertical grid line per 25 px, rounded up to a whole degree and starting
      // at MinT.
      double divx = ((MaxT - MinT) / (diagrammArea.Width / 25));
      divx = (int)(divx / 1) + 1;
      if (divx > 0)
        for (double val = MinT; val <= MaxT; val += divx) { // per ognuna delle ascisse...
          g.DrawLine(Pens.Silver, GetPos(0, val), GetPos(MaxL, val)); // disegna la linea della griglia.
          string txt4 = String.Format("{0:0}", val);
          ts = g.MeasureString(txt4, font);
          Point pt4 = GetPos(0, val);
          g.DrawString(txt4, font, Brushes.Black, pt4.X - ts.Width / 2, pt4.Y + 5);
        }

      Matrix origMatrix = g.Transform;
      string s2 = Resources.DCSInlinerPictureCreator_Temp;
      ts = g.MeasureString(s2, fontb);
      g.DrawString(s2, fontb, Brushes.Black, diagrammArea.X + diagrammArea.Width / 2 - ts.Width / 2, diagrammArea.Y + diagrammArea.Height + 30);

      string s3 = Resources.DCSInlinerPictureCreator_Lenght;
      ts = g.MeasureString(s3, fontb);
      g.RotateTransform(270);
      g.DrawString(s3, fontb, Brushes.Black, -diagrammArea.Y - diagrammArea.Height / 2 - ts.Width / 2, 10);
      g.Transform = origMatrix;

      double divy = (MaxL / (diagrammArea.Height / 25));
      // Rounds the step to an even length and adds 2. Example: MaxL 34 and height 200 give 4.25,
      // so a step of 6.
      divy = (int)(divy / 2) * 2 + 2;
      if (divy > 0)
        for (double val = 0; val <= MaxL; val += divy) {
          g.DrawLine(Pens.Silver, GetPos(val, MinT), GetPos(val, MaxT));
          string txt3 = String.Format("{0:0}", val);
          ts = g.MeasureString(txt3, font);
          Point pt3 = GetPos(val, MinT);
          g.DrawString(txt3, font, Brushes.Black, pt3.X - 5 - ts.Width, pt3.Y - ts.Height / 2);
        }

      g.DrawRectangle(Pens.Black, diagrammArea);

      #region Disegno Collettori

      g.Clip = new Region(diagrammArea);
      double x = 0;
      // Point.Empty marks that there is no previous point yet, so the first point is not joined to
      // anything.
      Point start = Point.Empty;
      foreach (Section sec in sections_inline) {
        KeyValueList temps = sec.TempLine; //si prendono i valori delle temperature dei percorsi nei collettori.

        foreach (KeyValue kv in temps) {
          Point p2;
          // kv.Key is an offset within the section. TWW sections run forward from x and other
          // layers run backward, matching how x moves after each section.
          if (sec.Layer == SectionLayer.TWW) { // A seconda del layer in cui è posto il collettore bisogna aggiungere o meno il valore di X.
            p2 = GetPos(x + kv.Key, kv.Value);
          }
          else {
            p2 = GetPos(x - kv.Key, kv.Value);
          }
          Pen p = null;
          if (sec.Layer == SectionLayer.TWW) { // si disegna in rosso se il collettore si trova nel layer TWW (mandata), viola se TWZ (ricircolo).
            p = new Pen(Color.Red, 2);
          }
          else {
            p = new Pen(Color.Purple, 2);
          }
          if (start != Point.Empty) { // si disegna la linea tra un punto e il successivo...
            g.DrawLine(p, start, p2);
          }
          start = p2;
        }
        if (sec.Layer == SectionLayer.TWW) { // a seconda del layer in cui è posto il collettore bisogna far avanzare la posizione oppure farla arretrare
          x += sec.Length;
        }
        else {
          x -= sec.Length;
        }
      }

      x = 0;
      #region Protezione Legionellen 
      // Temperatura minima consentita: le sezioni con temperatura inferiore vengono segnate in un altro colore.
      double TempMinalaPRecedente = Math.Round(flowpath.Boiler.Tww - flowpath.Data.MaxTempDiff);
      foreach (Section sec in sections_inline) { // si disegnano i quadratini corrispondenti ai punti sul grafico, che rappresentano le temperature alle varie porzioni di spazio.
        if (sec.Layer == SectionLayer.TWW) { // nuovamente a seconda del layer in cui è posta la sezione bisogna fare incrementare gli spazi di percorso oppure farli decrementare.
          x += sec.Length;
        }
        else {
          x -= sec.Length;
        }
        Point pt = GetPos(x, sec.Tww); // converte l'ascissa e l'ordinata nella coordinata effettiva del grafico
        Pen p;
        // A section end is drawn in Firebrick when its rounded outlet temperature is below the
        // rounded boiler Tww minus MaxTempDiff. This only applies outside disinfection mode.
        if ((Math.Round(sec.Tww) < TempMinalaPRecedente) && (flowpath.Data.Mode != DCSDataMode.Disinfect)) {//Se la temp è minore del valore Minimo imposto.
          p = Pens.Firebrick; // quadrato in rosso
        }
        else { // altrimenti quadrato in nero
          p = Pens.Black;
        }
        g.DrawRectangle(p, pt.X - 3, pt.Y - 3, 6, 6);
      }
      #endregion
      #endregion
    }
    #endregion
  }
  #endregion




}
