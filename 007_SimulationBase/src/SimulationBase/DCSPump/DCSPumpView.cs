/*
 * A Windows Forms control that shows the pump diagram. Each repaint builds a new
 * DCSPumpPictureCreator for the current pump and size, so no drawing state is kept between paints.
 * Setting Pump or ShowNetLine, or resizing, invalidates the control so it repaints. With no pump
 * only the window-coloured background appears.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Talrovel.SimulationBase.Symbols;

namespace Talrovel.SimulationBase
{
    public class DCSPumpView : Control
    {
        private Pump pump;

        /// <summary>
        /// Changing the pump triggers a repaint with the new data.
        /// </summary>
        public Pump Pump
        {
            get { return pump; }
            set
            {
                pump = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Zur Anzeige des berechneten NetLine Knies im Freiraum
        /// </summary>
        private bool showNetLine = true;

        public bool ShowNetLine
        {
            get { return showNetLine; }
            set
            {
                showNetLine = value;
                this.Invalidate();
            }
        }

        private IContainer components;

        /// <summary>
        /// User painting with optimized double buffering, together with painting only in WM_PAINT,
        /// avoids flicker when the diagram is redrawn.
        /// </summary>
        public DCSPumpView()
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (pump != null)
            {
                DCSPumpPictureCreator creator = new DCSPumpPictureCreator(pump);
                // The control's full size is passed, so the diagram margins are measured from the
                // control's edges.
                creator.Paint(e.Graphics, this.Size, showNetLine);
            }
        }

        /// <summary>
        /// The plot layout depends on size, so any resize forces a full repaint.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DCSPumpView
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ResumeLayout(false);
        }
    }
}
