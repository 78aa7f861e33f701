/*
 * Shows a Q_ExpandedQuaderArray as a grid of 20 by 20 preview icons, one per raster cell, with a
 * blank first row and column. SetNewExpandedQuaderArray sizes the control from the array's maximum
 * indices and renders the whole grid once into m_bmpPreviewImage. Paint only copies that bitmap,
 * so the picture changes only when a new array is set or the Do Not Cut box is toggled. Mouse
 * moves are forwarded to the parent interface and show the hovered cell's tooltip, using the same
 * cell-to-pixel offset as the rendering.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Talrovel.Schemagenerator
    {
    public class Q_CtrExpandedQuaderArray : System.Windows.Forms.UserControl
        {
        static readonly int m_nIconWidth = 20;
        static readonly int m_nIconHeight = 20;
        /// <summary>
        /// Drawn for cells without a raster and for objects that are not root-connected; loaded
        /// once for the type from the global preview-image table.
        /// </summary>
        static readonly Bitmap m_bmpEmpty = (Bitmap)MyGlobals.g_PreviewImage[238].getBitmap(Angle.RECHTS);

        /// <summary>
        /// Null until SetNewExpandedQuaderArray runs; Paint checks it before drawing.
        /// </summary>
        Q_ExpandedQuaderArray m_eqa;
        /// <summary>
        /// Copied from the array. The loops draw cells 0 to this value minus one on each axis,
        /// after one blank header icon.
        /// </summary>
        int m_nMaxIndexX;
        int m_nMaxIndexY;

        int m_nImageWidth;
        int m_nImageHeight;
        /// <summary>
        /// The whole grid is rendered here once per change, and Paint draws it at 0,0.
        /// </summary>
        Bitmap m_bmpPreviewImage;


        //***********************************
        //PROP
        I_CtrExpandedQuaderParent m_ICtrExpandedQuaderParent;
        ToolTip m_myToolTip;
        //***********************************

        private System.Windows.Forms.CheckBox checkBoxDoNotCut;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The control starts disabled, with the Do Not Cut box hidden; nothing in this class
        /// enables either of them.
        /// </summary>
        public Q_CtrExpandedQuaderArray(I_CtrExpandedQuaderParent ctrExpandedQuaderParent)
            {
            InitializeComponent();
            m_ICtrExpandedQuaderParent = ctrExpandedQuaderParent;
            m_eqa = null;
            m_myToolTip = new ToolTip();
            m_myToolTip.IsBalloon = false;
            m_myToolTip.ShowAlways = true;
            this.Enabled = false;
            this.checkBoxDoNotCut.Visible = false;
            }




        /// <summary>
        /// eqa must not be null, since its fields are read at once. Each axis becomes (max + 1) *
        /// 20 pixels: for example, m_nMaxIndexX = 4 gives a width of 100, which holds the blank
        /// column at 0 to 19 and cells 0 to 3 at 20 to 99.
        /// </summary>
        public void SetNewExpandedQuaderArray(Q_ExpandedQuaderArray eqa)
            {
            m_eqa = eqa;
            m_nMaxIndexX = eqa.m_nMaxIndexX;
            m_nMaxIndexY = eqa.m_nMaxIndexY;

            m_nImageWidth = (m_nMaxIndexX + 1) * m_nIconWidth;
            m_nImageHeight = (m_nMaxIndexY + 1) * m_nIconHeight;
                                     
            this.Width  = m_nImageWidth;
            this.Height = m_nImageHeight;

            // The bitmap has to be rebuilt after the size fields change, because its dimensions
            // are taken from them.
            cratePreviewBitmap();

            this.Refresh();
            }


       /// <summary>
       /// Each call allocates a new bitmap and redraws every cell. Cell (i, j) lands at ((i + 1) *
       /// 20, (j + 1) * 20), the offset that getQRasterFromMousePos reverses.
       /// </summary>
       void cratePreviewBitmap()
            {
            m_bmpPreviewImage = new Bitmap(m_nImageWidth, m_nImageHeight);
            Graphics g = Graphics.FromImage(m_bmpPreviewImage);

            Q_Raster r;

            int posXdst = m_nIconWidth;
            int posYdst; 


            for (int indexX = 0; indexX < m_nMaxIndexX; indexX++)
                {
                posYdst = 0;
                // Starts one icon down so that the header row stays blank.
                posYdst = m_nIconHeight;
                for (int indexY = 0; indexY < m_nMaxIndexY; indexY++)
                    {
                    r = m_eqa.getQRaster(indexX, indexY);

                    if (r == null)
                        {
                        g.DrawImage(m_bmpEmpty, posXdst, posYdst, m_nIconWidth, m_nIconHeight);
                        }
                    else
                        {
                        ArrayList rasterObjList;
                        r.getRasterObjList(out rasterObjList);
                        // All objects of a cell are drawn into the same icon square in list order,
                        // so later objects are layered over earlier ones.
                        foreach (Q_RasterObj_Base o in rasterObjList)
                            {
                            bool bRootConnected = o.RootConnected;
                            // With Do Not Cut checked, every object is drawn as if root-connected.
                            // Unchecked, objects that are not root-connected show the empty image
                            // instead.
                            if (checkBoxDoNotCut.Checked)
                                bRootConnected = true;

                            if (bRootConnected)
                                {
                                g.DrawImage(o.GetPreviewImage(), posXdst, posYdst, m_nIconWidth, m_nIconHeight);

                                if (o.HighLight)
                                    {
                                    // The highlight overlay is rotated to the object's own Angle
                                    // so that it lines up with the object's icon.
                                    g.DrawImage(MyGlobals.g_PreviewImage[242].getBitmap(o.Angle), posXdst, posYdst, m_nIconWidth, m_nIconHeight);
                                    }
                                }
                            else
                                {
                                g.DrawImage(m_bmpEmpty, posXdst, posYdst, m_nIconWidth, m_nIconHeight);
                                }
                            }
                        }

                    posYdst += m_nIconHeight;
                    }

                posXdst += m_nIconWidth;
                }

           
            // Only the Graphics is released; the bitmap stays in m_bmpPreviewImage for Paint.
            g.Dispose();
            }




        private void Q_CtrExpandedQuaderArray_Paint(object sender, PaintEventArgs e)
            {
            if (m_eqa != null)
                {
                e.Graphics.DrawImage(m_bmpPreviewImage, 0, 0);
                }
            }

        /// <summary>
        /// Reverses the rendering offset with x = e.X / 20 - 1: for example, e.X = 45 gives 2 - 1 =
        /// 1. The blank header band (0 to 19) gives -1 and is rejected. Out-of-range positions
        /// clear the tooltip before returning null.
        /// </summary>
        private Q_Raster getQRasterFromMousePos(MouseEventArgs e)
            {
            int x = e.X / m_nIconWidth  - 1;
            int y = e.Y / m_nIconHeight - 1;

            if (x < 0 || x >= m_nMaxIndexX)
                {
                m_myToolTip.RemoveAll();
                return (null);
                }

            if (y < 0 || y >= m_nMaxIndexY)
                {
                m_myToolTip.RemoveAll();
                return (null);
                }

            return (m_eqa.getQRaster(x, y));

            }

        private void Q_CtrExpandedQuaderArray_MouseMove(object sender, MouseEventArgs e)
            {
            // The move is forwarded before any check, so the parent sees every move, including
            // those over the header or outside the grid.
            m_ICtrExpandedQuaderParent.ReceiveMouseMoveFromCtrExpandedQuaderParent(e);

            Q_Raster r = getQRasterFromMousePos(e);

            if (r != null)
                {
                ArrayList rasterObjList;
                r.getRasterObjList(out rasterObjList);

                if (rasterObjList.Count > 0)
                    {
                    string strInfo = "";
                    strInfo = r.getCellTooltipInfo();

                    // A string of one character or less counts as no information and clears the
                    // tooltip.
                    if (strInfo.Length > 1)
                        m_myToolTip.SetToolTip(this, strInfo);
                    else
                        m_myToolTip.RemoveAll();
                    }
                else
                    {
                    m_myToolTip.RemoveAll();
                    }
                }
            else
                {
                m_myToolTip.RemoveAll();
                }
            }

        private void Q_CtrExpandedQuaderArray_MouseClick(object sender, MouseEventArgs e)
            {
            }

        private void checkBoxDoNotCut_CheckedChanged(object sender, EventArgs e)
            {
            // The Do Not Cut state is read only while rendering, so the bitmap must be rebuilt
            // before the refresh can show the change.
            cratePreviewBitmap();
            this.Refresh();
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
            this.checkBoxDoNotCut = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkBoxDoNotCut
            // 
            this.checkBoxDoNotCut.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.checkBoxDoNotCut.AutoSize = true;
            this.checkBoxDoNotCut.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.checkBoxDoNotCut.Location = new System.Drawing.Point(0, 175);
            this.checkBoxDoNotCut.Name = "checkBoxDoNotCut";
            this.checkBoxDoNotCut.Size = new System.Drawing.Size(79, 17);
            this.checkBoxDoNotCut.TabIndex = 0;
            this.checkBoxDoNotCut.Text = "Do Not Cut";
            this.checkBoxDoNotCut.UseVisualStyleBackColor = true;
            this.checkBoxDoNotCut.CheckedChanged += new System.EventHandler(this.checkBoxDoNotCut_CheckedChanged);
            // 
            // Q_CtrExpandedQuaderArray
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.checkBoxDoNotCut);
            this.DoubleBuffered = true;
            this.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Name = "Q_CtrExpandedQuaderArray";
            this.Size = new System.Drawing.Size(194, 192);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Q_CtrExpandedQuaderArray_MouseMove);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Q_CtrExpandedQuaderArray_MouseClick);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Q_CtrExpandedQuaderArray_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

            }
        #endregion
        }
    }
