/*
 * Shows the objects of a received ObjectData as a grid of 24-pixel icons on an inner panel, and
 * scrolls that panel vertically when the rows are taller than the control. OnReceiveData and the
 * resize handler both run CalculateObjectPositions, which stores each object's location and the
 * grid size in fields. Painting, hit-testing and the scroll range all read those fields. Hovering
 * highlights the object under the pointer and shows its name in a tooltip, and pressing the mouse
 * on an object starts a drag with that object as data.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talrovel.Schemagenerator
{
    public partial class Ctr_Object : UserControl, IReceiver_ObjectData
    {
        /// <summary>
        /// Each grid cell spans 25 pixels, the icon plus a 1-pixel gap; layout and hit-testing both
        /// depend on this step.
        /// </summary>
        private static readonly int m_nIconWidth = 24;
        private static readonly int m_nIconHeight = 24;
        private static readonly int m_nIconDistance = 1;
        private ObjectData m_Data;
        private int m_nPanelWidth, m_nPanelHeight, m_nCols, m_nRows;
        private System.Windows.Forms.ToolTip m_myToolTip;
        /// <summary>
        /// The object whose highlighted image is currently drawn, or null.
        /// </summary>
        private GraphicObject_Base m_highlightGo;

        public Ctr_Object()
        {
            InitializeComponent();

            m_Data = null;
            m_nCols = 0;
            m_nRows = 0;
            m_highlightGo = null;

            panel1.Width = this.ClientRectangle.Width;
            panel1.Height = this.ClientRectangle.Height;
            m_myToolTip = new System.Windows.Forms.ToolTip();
            m_myToolTip.IsBalloon = false;
            m_myToolTip.ShowAlways = true;
        }

        public void OnReceiveData(ObjectData data)
        {
            m_Data = data;
            CalculateObjectPositions();
            panel1.Width = m_nPanelWidth;
            panel1.Height = m_nPanelHeight;
            // When the rows are taller than the control, the scroll range covers the overflow plus
            // 2 pixels; otherwise the Maximum of 0 set by CalculateObjectPositions stays.
            int nDiff = m_nPanelHeight - this.Height;
            if (nDiff > 0) vScrollBar1.Maximum = nDiff + 2;
            panel1.Refresh();
        }

        private void Ctr_Object_Resize(object sender, EventArgs e)
        {
            // Recomputing reflows the icons, so a wider control gets more columns; the scroll
            // offset is reset because it no longer matches the layout.
            if (m_Data != null)
            {
                CalculateObjectPositions();
                panel1.Width = m_nPanelWidth;
                panel1.Height = m_nPanelHeight;

                int nDiff = m_nPanelHeight - this.Height;
                if (nDiff > 0)
                {
                    vScrollBar1.Maximum = nDiff + 2;
                }
                else vScrollBar1.Maximum = 0;
                vScrollBar1.Value = 0;
                panel1.Refresh();
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            if (m_Data != null)
            {
                foreach (GraphicObject_Base go in m_Data.m_ObjectList)
                {
                    // Draw the bitmap normal (not highlighted)
                    e.Graphics.DrawImage(MyGlobals.g_Bitmap[go.GetImageIndex()], go.m_ptLocation);
                }
            }
        }

        private void CalculateObjectPositions()
        {
            // The width excludes the scroll bar; if the control is no larger than one icon, the
            // previous layout is kept.
            int nIconWidth = this.Width - vScrollBar1.Width;
            int nIconHeight = this.Height;
            if (nIconWidth <= m_nIconWidth || nIconHeight <= m_nIconHeight) return;

	        m_nCols = 0;
	        m_nRows = 0;
            int x = 0, y = m_nIconDistance;
	        int nObjectCount = m_Data.m_ObjectList.Count;
	        int nObjectItem = 0;
	        bool fFinished = false;
	        
	        m_nPanelWidth = 0;
	        m_nPanelHeight = 0;
	        
	        // Icons go at x = 1, 26, 51, ... while x2, the right edge plus a gap, stays below the
	        // width. With 100 pixels, x2 runs 26, 51, 76, 101, so three icons fit per row and
	        // m_nPanelWidth becomes 76.
	        while (!fFinished)
	        {
		        x = m_nIconDistance;
		        int x2 = m_nIconWidth + 2*m_nIconDistance;
		        while (x2 < nIconWidth)
		        {
			        if (nObjectItem >= nObjectCount)
			        {
				        fFinished = true;
				        break;
			        }
			        GraphicObject_Base go = (GraphicObject_Base)m_Data.m_ObjectList[nObjectItem];
			        go.setLocation(x, y);
			        nObjectItem++;
			        x = x2;
			        x2 += m_nIconWidth + m_nIconDistance;
		        }
		        if (x > m_nPanelWidth) m_nPanelWidth = x;
		        // The row step is also added on the pass that ends the loop; with no objects the
		        // height is 26.
		        y = y + m_nIconHeight + m_nIconDistance;
	        }
        	
	        m_nPanelHeight = y;
	        // Example: a width of 76 gives 76 / 25 = 3 columns, which hit-testing uses to turn a
	        // row and column into a list index.
	        m_nCols = m_nPanelWidth / (m_nIconWidth + m_nIconDistance);
	        m_nRows = m_nPanelHeight / (m_nIconHeight + m_nIconDistance);

	        panel1.Location = new Point(0, 0);
	        vScrollBar1.Maximum = 0;
	        vScrollBar1.Minimum = 0;
	        vScrollBar1.Value = 0;
        }

        // Mouse position is local (for example 0,0 is upper left corner of panel).
        private GraphicObject_Base GetGoFromMousePosition(int X, int Y)
        {
            // An offset of 0 within a cell is the gap and yields null. Example: X = 30, Y = 5 with
            // 3 columns gives column 1, row 0, index 1, the icon at (26, 1). The coordinates are
            // panel-local, so scrolling needs no correction.
            int nCol, nRow;

            if (m_nCols > 0)
            {
                nCol = X / (m_nIconWidth + m_nIconDistance);
                if (nCol <= m_nCols)
                {
                    if ((X - (nCol * (m_nIconWidth + m_nIconDistance))) >= m_nIconDistance) // we are not on the border
                    {
                        nRow = Y / (m_nIconHeight + m_nIconDistance);
                        if (nRow <= m_nRows)
                        {
                            if ((Y - (nRow * (m_nIconHeight + m_nIconDistance))) >= m_nIconDistance)
                            {
                                int nPos = nRow * m_nCols + nCol;
                                if (nPos < m_Data.m_ObjectList.Count)
                                {
                                    return (GraphicObject_Base)m_Data.m_ObjectList[nPos];
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {            
            // Scrolling moves the whole panel up; the control clips it.
            panel1.Location = new Point(0, -vScrollBar1.Value);
            panel1.Refresh();
        }

        private void panel1_DragDrop(object sender, DragEventArgs e)
        {
            
        }

        private void panel1_DragOver(object sender, DragEventArgs e)
        {
            
        }

        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_Data != null)
            {
                GraphicObject_Base go = GetGoFromMousePosition(e.X, e.Y);
                if (go != null)
                {
                    // Tooltip:
                    SymbolData symbolData = (SymbolData)MyGlobals.g_SymbolData[go.GetIndex()];
                    if (symbolData != null)
                    {
                        m_myToolTip.SetToolTip(panel1, symbolData.m_strObjName);
                    }            

                    // Repaint only when the pointer reaches a different object, restoring the old
                    // one first. The highlighted image is at the normal index plus
                    // MyGlobals.m_nImageCount. It is drawn straight to the screen, and
                    // panel1_Paint draws only normal images.
                    if (go != m_highlightGo)
                    {
                        eraseGoBitmap();                        
                        Graphics g = panel1.CreateGraphics();                        
                        g.DrawImage(MyGlobals.g_Bitmap[go.GetImageIndex() + MyGlobals.m_nImageCount], go.m_ptLocation);
                        g.Dispose();
                        m_highlightGo = go;
                    }
                }
                else
                {
                    m_myToolTip.RemoveAll();
                    eraseGoBitmap();
                }
            }
        }

        /// <summary>
        /// Draws the normal image over the highlighted one; does nothing when nothing is
        /// highlighted.
        /// </summary>
        private void eraseGoBitmap()
        {
            if (m_highlightGo != null)
            {
                Graphics g = panel1.CreateGraphics();
                g.DrawImage(MyGlobals.g_Bitmap[m_highlightGo.GetImageIndex()], m_highlightGo.m_ptLocation);
                g.Dispose();
                m_highlightGo = null;
            }
        }

        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {            
            GraphicObject_Base go = GetGoFromMousePosition(e.X, e.Y);
            if (go != null)
            {
                DoDrag(go);
            }
        }

        private void DoDrag(GraphicObject_Base go)
        {
            if (go != null)
            {
                // DoDragDrop returns only when the drag ends.
                DoDragDrop(go, go.DragEffect);
            }
        }

        private void panel1_MouseLeave(object sender, EventArgs e)
        {
            // MouseMove stops firing outside the panel, so the highlight is cleared here.
            eraseGoBitmap();
        }
    }
}
