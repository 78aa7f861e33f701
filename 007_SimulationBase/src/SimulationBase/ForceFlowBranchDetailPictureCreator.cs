/*
 * Draws a detail picture of a flow splitter: a title, one of three background images chosen by the
 * splitter's dynamic and inliner state, and five ivory text boxes showing volume flows and,
 * optionally, temperatures. CreateBitmap makes a white bitmap of the requested size and passes its
 * Graphics to Paint, which can also draw onto any caller's Graphics. Paint draws the title in
 * device pixels first. It then sets scale and translate transforms on the Graphics, so the image
 * and the text boxes are placed in the image's own coordinates, and those transforms stay on the
 * Graphics after Paint returns. With no branch, only a centered no-data message is drawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

namespace Talrovel.SimulationBase
{
    internal class ForceFlowBranchDetailPictureCreator
    {
        #region Fields

        /// <summary>
        /// May be null, in which case Paint draws only the no-data message.
        /// </summary>
        private Symbols.FlowSplitter branch;
        /// <summary>
        /// Set by Paint to the size minus margins of 60 left, 30 top, 20 right and 50 bottom; only
        /// the title centering reads it.
        /// </summary>
        private System.Drawing.Rectangle diagrammArea;
        private System.Drawing.SizeF scale;

        #endregion

        #region Constructor

        public ForceFlowBranchDetailPictureCreator(Symbols.FlowSplitter branch)
        {
            this.branch = branch;
        } 

        #endregion

        #region Methods

        /// <summary>
        /// A new Bitmap starts fully transparent, so it is filled white before painting.
        /// </summary>
        public System.Drawing.Bitmap CreateBitmap(System.Drawing.Size size)
        {
            System.Drawing.Bitmap result = new System.Drawing.Bitmap(size.Width, size.Height);
            System.Drawing.Graphics gr = System.Drawing.Graphics.FromImage(result);
            gr.FillRectangle(System.Drawing.Brushes.White, new System.Drawing.Rectangle(0, 0, size.Width, size.Height));
            Paint(gr, size);
            return result;
        }

        public void Paint(System.Drawing.Graphics g, System.Drawing.Size size)
        {
            if (branch == null)
            {
                System.Drawing.Font font = new System.Drawing.Font("Arial", 8);
                string message = Properties.Resources.PictureCreator_NoData;
                System.Drawing.SizeF stringSize = g.MeasureString(message, font);
                // Centers the message: for a 400x300 size and a 100x12 message it is drawn at
                // (150, 144).
                g.DrawString(message, font, System.Drawing.Brushes.Firebrick, size.Width / 2 - stringSize.Width / 2, size.Height / 2 - stringSize.Height / 2);
            }
            else
            {
                System.Drawing.Font sf = new System.Drawing.Font("Arial", 8);
                System.Drawing.Font f = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Italic);

                // For a 600x400 size this gives x 60, y 30, width 520, height 320.
                this.diagrammArea = new System.Drawing.Rectangle(60, 30, size.Width - 80, size.Height - 80);
                this.scale = new System.Drawing.SizeF(diagrammArea.Width, diagrammArea.Height);

                // ID plus the three nominal diameters rounded to whole numbers, e.g. "ID - DN
                // 25x20x20".
                string title = string.Format("{0} - DN {1:0}x{2:0}x{3:0}", branch.ID, branch.DN, branch.DBBranch.DNBranch1, branch.DBBranch.DNBranch2);
                var titlesize = g.MeasureString(title, f);
                // Drawn before any transform, so it is centered over the diagram area at 6 pixels
                // from the top.
                g.DrawString(title, f, System.Drawing.Brushes.Black, diagrammArea.X + diagrammArea.Width / 2 - titlesize.Width / 2, 6);

                //Bild
                System.Drawing.Image img;
                // Dynamic splitters use one of two images depending on whether the section has
                // inliner sections; static ones use a third.
                if (this.branch.IsDynamic)
                {
                    if (this.branch.Section.InlinerSections.Count == 0)
                    {
                        img = Properties.Resources.Strömungsteiler_dyn;
                    }
                    else
                    {
                        img = Properties.Resources.Strömungsteiler_dyn_Inliner;
                    }
                }
                else
                {
                    img = Properties.Resources.Strömungsteiler_statisch;
                }

                // The image is fitted to the full width and to the height minus 30 pixels kept for
                // the title, keeping its aspect ratio: for 800x630 and a 1000x1200 image, xScale
                // 0.8, yScale 0.5, so 0.5 is used.
                float xScale = (float)size.Width / img.Size.Width;
                float yScale = (size.Height - 30f) / img.Size.Height;
                float scale = Math.Min(xScale, yScale);
                g.ScaleTransform(scale, scale);

                // xScale is reused as the horizontal pixel offset that centers the scaled image:
                // (800 - 500) / 2 = 150.
                xScale = (size.Width - img.Size.Width * scale) / 2;
                // With the default prepend order the translation is applied before the scale, so
                // it is given in image units: 150 / 0.5 = 300 units gives 150 pixels, while the 30
                // here becomes 30 * scale pixels.
                g.TranslateTransform(xScale / scale, 30);
                g.DrawImage(img, 10, 10);

                //Werte
                System.Drawing.Font fo = new System.Drawing.Font("Arial", 10);
                string Vg = string.Format("Vg = {0:0.00} l/h", this.branch.Section.Vs_lh);
                // The internal branch flow is in l/s and is multiplied by 3600 to give l/h, e.g.
                // 0.05 l/s shows as 180.00 l/h.
                string Vd = string.Format("Vd = {0:0.00} l/h", this.branch.GetVsBranchIntern_ls() * 3600);
                string Vr = string.Format("Vr = {0:0.00} l/h", this.branch.Vs_lh);
                // Format template filled in per box with one decimal place.
                string Tstr = "T = {0:0.0} °C";

                List<string> sl = new List<string>();
                
                // Box centers are fixed points in image units that fit the chosen image, so each
                // image variant has its own five positions. The temperature line is added only
                // when the section has no ForceFlowBase; otherwise each box shows only its flow.
                if (this.branch.IsDynamic == true)
                {
                    //Bei Inliner sind die Werte verschieden
                    if (this.branch.Section.InlinerSections.Count == 0)
                    {
                        sl.Clear();
                        sl.Add(Vg);
                        if (this.branch.Section.ForceFlowBase == null) { sl.Add(string.Format(Tstr, this.branch.MixTemperature)); }
                        DrawTextBox(g, sl.ToArray(), 90, 50);

                        sl.Clear();
                        sl.Add(Vg);
                        if (this.branch.Section.ForceFlowBase == null) { sl.Add(string.Format(Tstr, this.branch.Section.T)); }
                        DrawTextBox(g, sl.ToArray(), 90, 600);

                        sl.Clear();
                        sl.Add(Vd);
                        if (this.branch.Section.ForceFlowBase == null) { sl.Add(string.Format(Tstr, this.branch.Section.T)); }
                        DrawTextBox(g, sl.ToArray(), 200, 330);

                        sl.Clear();
                        sl.Add(Vr);
                        // Reads the last entry of Sections, so Sections must not be empty or
                        // indexing throws.
                        if (this.branch.Section.ForceFlowBase == null) { sl.Add(string.Format(Tstr, this.branch.Sections[this.branch.Sections.Count - 1].Tww)); }
                        DrawTextBox(g, sl.ToArray(), 300, 205);

                        sl.Clear();
                        sl.Add(Vr);
                        // The first section's T is shown here, while the box above shows the last
                        // section's Tww.
                        if (this.branch.Section.ForceFlowBase == null) { sl.Add(string.Format(Tstr, this.branch.Sections[0].T)); }
                        DrawTextBox(g, sl.ToArray(), 300, 447);
                    }
                    else
                    {
                        //Bei Inliner sind die Werte verschieden
                        sl.Clear();
                        sl.Add(Vg);
                        if (this.branch.Section.ForceFlowBase == null) { sl.Add(string.Format(Tstr, this.branch.MixTemperature)); }
                        DrawTextBox(g, sl.ToArray(), 115, 50);

                        sl.Clear();
                        sl.Add(Vg);
                        if (this.branch.Section.ForceFlowBase == null) { sl.Add(string.Format(Tstr, this.branch.Section.T)); }
                        DrawTextBox(g, sl.ToArray(), 115, 600);

                        sl.Clear();
                        sl.Add(Vd);
                        if (this.branch.Section.ForceFlowBase == null) { sl.Add(string.Format(Tstr, this.branch.Section.T)); }
                        DrawTextBox(g, sl.ToArray(), 225, 357);

                        sl.Clear();
                        sl.Add(Vr);
                        if (this.branch.Section.ForceFlowBase == null) { sl.Add(string.Format(Tstr, this.branch.Sections[this.branch.Sections.Count - 1].Tww)); }
                        DrawTextBox(g, sl.ToArray(), 325, 252);

                        sl.Clear();
                        sl.Add(Vr);
                        if (this.branch.Section.ForceFlowBase == null) { sl.Add(string.Format(Tstr, this.branch.Sections[0].T)); }
                        DrawTextBox(g, sl.ToArray(), 325, 463);
                    }
                }
                else
                {
                    // Static image: same value layout, with box positions that fit the static
                    // picture.
                    sl.Clear();
                    sl.Add(Vg);
                    if (this.branch.Section.ForceFlowBase == null) { sl.Add(string.Format(Tstr, this.branch.MixTemperature)); }
                    DrawTextBox(g, sl.ToArray(), 100, 50);

                    sl.Clear();
                    sl.Add(Vg);
                    if (this.branch.Section.ForceFlowBase == null) { sl.Add(string.Format(Tstr, this.branch.Section.T)); }
                    DrawTextBox(g, sl.ToArray(), 100, 600);

                    sl.Clear();
                    sl.Add(Vd);
                    if (this.branch.Section.ForceFlowBase == null) { sl.Add(string.Format(Tstr, this.branch.Section.T)); }
                    DrawTextBox(g, sl.ToArray(), 220, 330);

                    sl.Clear();
                    sl.Add(Vr);
                    if (this.branch.Section.ForceFlowBase == null) { sl.Add(string.Format(Tstr, this.branch.Sections[this.branch.Sections.Count - 1].Tww)); }
                    DrawTextBox(g, sl.ToArray(), 330, 205);

                    sl.Clear();
                    sl.Add(Vr);
                    if (this.branch.Section.ForceFlowBase == null) { sl.Add(string.Format(Tstr, this.branch.Sections[0].T)); }
                    DrawTextBox(g, sl.ToArray(), 330, 447);
                }
            }
        }

        /// <summary>
        /// Draws a box centered on (x, y) in the current transformed coordinates. Width is the
        /// widest line and height is the sum of the line heights, each plus a 2-unit line space,
        /// with a 5-unit gap on every side. Two lines of 100x16 and 80x16 give w = 110 and h = 46,
        /// so the box starts at (x - 55, y - 23). An empty array gives a 10x10 box.
        /// </summary>
        private void DrawTextBox(System.Drawing.Graphics gr, string[] lines, int x, int y)
        {
            System.Drawing.Font font = new System.Drawing.Font("Arial", 10);
            float space = 2;    //Space between the lines
            float gap = 5;    //Gap between the text and the border of the box

            float w = 0;
            float h = 0;
            System.Drawing.SizeF strsize;
            foreach (string s in lines)
            {
                strsize = gr.MeasureString(s, font);
                if (strsize.Width > w) { w = strsize.Width; }
                h = h + strsize.Height + space;
            }
            w = w + 2 * gap;
            h = h + 2 * gap;
            // Converting to int drops the fraction before the box rectangle is built, so the box
            // can be up to a unit smaller than the measured text area.
            x = x - (int)(w / 2);
            y = y - (int)(h / 2);

            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(x, y, (int)w, (int)h);
            gr.FillRectangle(System.Drawing.Brushes.Ivory, rect);
            gr.DrawRectangle(System.Drawing.Pens.Black, rect);
            // Lines advance by the same height plus space used in measuring, so the text stays
            // inside the box.
            float lefty = y + gap;
            foreach (string s in lines)
            {
                var size = gr.MeasureString(s, font);
                gr.DrawString(s, font, System.Drawing.Brushes.Black, x + gap, lefty);
                lefty = lefty + size.Height + space;
            }
        } 

        #endregion
    }
}
