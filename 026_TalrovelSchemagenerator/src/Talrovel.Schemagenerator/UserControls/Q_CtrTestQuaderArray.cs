/*
 * Draws a Quader_Array as a labelled grid of 20-pixel cells, printing the type of each present
 * quader and shading the current cell, and reports selection changes to one registered receiver.
 * Cell (x, y) sits at pixels ((x + 1) * 20, (y + 1) * 20). The first row and column hold the index
 * labels, and getQuaderFromMousePos reverses this mapping. Hovering shows the quader's tooltip.
 * With the left button held, moving or clicking onto another cell updates the current position and
 * calls OnChangeQuader.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Talrovel.Schemagenerator
    {
    /// <summary>
    /// Callback for selection changes. q is whatever the array holds at the new cell, which is null
    /// for an empty one.
    /// </summary>
    public interface IQ_CtrTestQuaderReceiver
        {
        void OnChangeQuader(Quader_Base q);
        }

    public class Q_CtrTestQuaderArray : System.Windows.Forms.UserControl
        {
        /// <summary>
        /// Edge length of one cell and also the width of the label row and column.
        /// </summary>
        static readonly int m_posDist = 20;


        static readonly Font m_font = new Font("Microsoft Sans Serif", 10);

        Quader_Array m_qArray;
        /// <summary>
        /// Pixel position of the closing grid lines, 20 * (max + 1): for example, Xmax = 5 gives
        /// 120.
        /// </summary>
        int m_yMaxPos;
        int m_xMaxPos;
        ToolTip m_myToolTip;

        //receiver
        IQ_CtrTestQuaderReceiver m_receiver;

        Quader_Base m_curQuader;
        int m_curQuaderX;
        /// <summary>
        /// The cell shaded by Paint. It starts at the constructor arguments and changes only in
        /// getQuaderFromMousePos.
        /// </summary>
        int m_curQuaderY;



        private System.ComponentModel.Container components = null;

        /// <summary>
        /// qArray must not be null. Its Xmax and Ymax are read here, so the pixel extent of the
        /// grid is fixed when the control is constructed.
        /// </summary>
        public Q_CtrTestQuaderArray(Quader_Array qArray, int curQuaderX, int curQuaderY)
            {
            InitializeComponent();
            m_qArray = qArray;
            m_yMaxPos = m_posDist * (m_qArray.Ymax + 1);
            m_xMaxPos = m_posDist * (m_qArray.Xmax + 1);

            m_myToolTip = new ToolTip();

            m_curQuader = null;
            m_curQuaderX = curQuaderX;
            m_curQuaderY = curQuaderY;

            }


        /// <summary>
        /// Holds a single receiver: a later call replaces the earlier one, and null stops
        /// notifications.
        /// </summary>
        public void RegisterReceiver(IQ_CtrTestQuaderReceiver receiver)
            {
            m_receiver = receiver; 
            }
        
        private void Q_CtrTestQuaderArray_Paint(object sender, PaintEventArgs e)
            {
            int posX = m_posDist;
            int posY = m_posDist;

            SolidBrush textBrush = new SolidBrush(SystemColors.WindowText);
            SolidBrush selectBrush = new SolidBrush(Color.Wheat);

            // The current cell is filled first, so grid lines and text are drawn over it.
            e.Graphics.FillRectangle(selectBrush, (m_curQuaderX + 1) * m_posDist, 
                                                  (m_curQuaderY + 1) * m_posDist, 
                                                    m_posDist,
                                                    m_posDist);
            // Each column pass draws the column's left line and its index label in the header row
            // above.
            for (int x = 0; x < m_qArray.Xmax; x++)
                {
                posY = m_posDist;
                e.Graphics.DrawLine(System.Drawing.Pens.Brown, posX, posY, posX, m_yMaxPos);
                e.Graphics.DrawString(x.ToString(), m_font, textBrush, posX, posY-m_posDist);
                

                for (int y = 0; y < m_qArray.Ymax; y++)
                    {
                    // Row lines and row labels are drawn only during the first column pass, so
                    // each is drawn once.
                    if (x == 0)
                        {
                        e.Graphics.DrawLine(System.Drawing.Pens.Brown, posX, posY, m_xMaxPos, posY);
                        e.Graphics.DrawString(y.ToString(), m_font, textBrush, posX-m_posDist, posY);
                        }
                                                     
                    
                    
                    Quader_Base q = m_qArray.get(x, y);

                    if (q != null)
                        {
                        // An empty cell gets no text, only the grid around it.
                        e.Graphics.DrawString(q.getType().ToString(), m_font, textBrush, posX, posY);
                        }
                   
                    posY += m_posDist;
                    }

                posX += m_posDist;
                }

            // Closing bottom and right lines, which the loops never reach.
            e.Graphics.DrawLine(System.Drawing.Pens.Brown, m_posDist,   m_yMaxPos, m_xMaxPos, m_yMaxPos);
            e.Graphics.DrawLine(System.Drawing.Pens.Brown, m_xMaxPos, m_posDist ,   m_xMaxPos, m_yMaxPos);

            }

        private void Q_CtrTestQuaderArray_MouseMove(object sender, MouseEventArgs e)
            {
            Quader_Base q = getQuaderFromMousePos(e);
            if (q != null)
                {
                m_myToolTip.SetToolTip(this, q.getToolTip());
                }
            else
                {
                 m_myToolTip.RemoveAll();
                }
            }

        /// <summary>
        /// Returns the quader under the pointer, or null outside the grid or for an empty cell. It
        /// also changes the selection when the left button is down and the cell differs from the
        /// current one. MouseMove and MouseClick both call it, and the inequality check keeps a
        /// click on a cell already reached by dragging from notifying twice.
        /// </summary>
        private Quader_Base  getQuaderFromMousePos(MouseEventArgs e)
            {
            // For example, e.X = 45 gives 45 / 20 - 1 = 1; pointers over the label band give -1
            // and are rejected below.
            int x = e.X / m_posDist - 1;
            int y = e.Y / m_posDist - 1;

            if (x >= m_qArray.Xmax || y >= m_qArray.Ymax || x < 0 || y < 0)
                {
                return (null);
                }
            else
                {
                Quader_Base q = m_qArray.get(x ,y);
                if (e.Button == MouseButtons.Left)
                    {
                    if (x != m_curQuaderX || y != m_curQuaderY)
                        {
                        m_curQuader = q;
                        m_curQuaderX = x;
                        m_curQuaderY = y;

                        // The receiver is optional; without one, only the stored position changes.
                        if (m_receiver != null)
                            m_receiver.OnChangeQuader(q);
                        }
                    } 

                return (q);
                }
            }

        private void Q_CtrTestQuaderArray_Load(object sender, EventArgs e)
            {

            }

        private void Q_CtrTestQuaderArray_MouseClick(object sender, MouseEventArgs e)
            {

            Quader_Base q = getQuaderFromMousePos(e);
            }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            if (disposing && components != null)
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        #region Component Designer generated code
        private void InitializeComponent()
            {
            this.SuspendLayout();
            // 
            // Q_CtrTestQuaderArray
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "Q_CtrTestQuaderArray";
            this.Size = new System.Drawing.Size(443, 257);
            this.Load += new System.EventHandler(this.Q_CtrTestQuaderArray_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Q_CtrTestQuaderArray_MouseMove);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Q_CtrTestQuaderArray_MouseClick);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Q_CtrTestQuaderArray_Paint);
            this.ResumeLayout(false);

            }
        #endregion
        }
    }
