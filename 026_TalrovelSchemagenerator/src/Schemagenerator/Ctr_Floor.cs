/*
 * A Windows Forms control that draws the icons of a FloorData as a scrollable grid. It flanks the
 * grid with two room-text boxes, highlights editable sections under the mouse and shows tooltips
 * for them. Drag-and-drop between icons and the toolbar and button clicks are passed to a
 * registered IDropReceiver as commands. Data must arrive through OnReceiveData or
 * RegisterDragDropHandler first, because nearly every handler does nothing while m_Data is null.
 * Paint is the only place that computes the scroll offsets and each object's screen location and
 * visibility. Hit-testing and highlight drawing therefore work from the last painted state.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Talrovel.Schemagenerator.Properties;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Also implements IReceiver_FloorData, so OnReceiveData can be called from outside to swap in
	/// new data.
	/// </summary>
	public class Ctr_Floor : System.Windows.Forms.UserControl, IReceiver_FloorData
	{
		/// <summary>
		/// Stays null until OnReceiveData runs. Paint, mouse, text and toolbar handlers test it
		/// before use.
		/// </summary>
		private FloorData m_Data;
		/// <summary>
		/// Derived in OnReceiveData from the column and row counts of the data.
		/// </summary>
		private int m_nUsedCols;
		private int m_nUsedRows;
		/// <summary>
		/// Both scroll offsets are recomputed on every Paint. GetGoFromMousePosition relies on the
		/// values from the most recent paint.
		/// </summary>
		private int m_nxScrollOffSet;
		private int m_nyScrollOffSet;
		private int m_nUsedColsWidth;
		private int m_nUsedRowsHeight;
		private int m_nMaxIndexColRight;
		private int m_nMaxIndexColLeft;
		private int m_nMaxIndexRow;
		/// <summary>
		/// Each box width includes m_nTextBoxBorder on both sides, e.g. a 100 px box reserves 114
		/// px.
		/// </summary>
		private int m_nTextBoxWidthLeft;
		private int m_nTextBoxWidthRight;
		private IDropReceiver m_dragDropHandler;
		/// <summary>
		/// Objects currently drawn selected. eraseGoBitmap redraws them unselected and clears the
		/// list.
		/// </summary>
		private ArrayList m_goHighlightList;
		/// <summary>
		/// Non-null exactly while a highlight is shown. eraseGoBitmap does nothing while this is
		/// null.
		/// </summary>
		private Section m_highlightSection;
		private ToolTip m_myToolTip;
		private string m_strToolTipText;
		/// <summary>
		/// True while the section dialog is modal, so MouseLeave does not drop the highlight the
		/// dialog is editing.
		/// </summary>
		private bool m_bDialogIsShown;
		/// <summary>
		/// INIT means no highlight. A change of mode forces the highlight to be rebuilt even on the
		/// same section.
		/// </summary>
		private EditModus m_editModus;
		private static readonly int m_nIconWidth = 24;
		private static readonly int m_nIconHeight = 24;
		private static readonly int m_nTextBoxBorder = 7;
		/// <summary>
		/// With no gap, the grid pitch equals the icon size in both directions.
		/// </summary>
		private static readonly int m_nIconWidthAndDist = m_nIconWidth; // Distance between icons: 0
		private static readonly int m_nIconHeightAndDist = m_nIconHeight; // Distance between icons: 0
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.HScrollBar hScrollBar1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.VScrollBar vScrollBar1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private System.Windows.Forms.ToolStripButton toolStripButton2;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.ToolStripButton toolStripButton3;
		private System.Windows.Forms.ToolStripButton toolStripButton4;
		private System.Windows.Forms.ToolStripButton TSBtnNew;
		private System.Windows.Forms.ToolStripButton TSBtnOpen;
		private System.Windows.Forms.ToolStripButton TSBtnSave;
		private System.Windows.Forms.ToolStripButton TSBtnMirror;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.Button btnCopy;
		private System.Windows.Forms.Button button2;

		public Ctr_Floor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Counts start at zero so the layout stays empty until data is received.
			m_nMaxIndexColRight = 0;
			m_nMaxIndexColLeft = 0;
			m_nMaxIndexRow = 0;
			m_Data = null;
			m_highlightSection = null;
			hScrollBar1.Minimum = 0;
			// One click or page step moves exactly one icon cell.
			hScrollBar1.LargeChange = m_nIconWidthAndDist;
			hScrollBar1.SmallChange = m_nIconWidthAndDist;
			vScrollBar1.Minimum = 0;
			vScrollBar1.LargeChange = m_nIconHeightAndDist;
			vScrollBar1.SmallChange = m_nIconHeightAndDist;
			// Read after InitializeComponent, because the box widths come from the applied
			// resources.
			m_nTextBoxWidthLeft = textBox1.Width + 2 * m_nTextBoxBorder;
			m_nTextBoxWidthRight = textBox2.Width + 2 * m_nTextBoxBorder;
			m_goHighlightList = new ArrayList();
			m_myToolTip = new ToolTip();
			m_myToolTip.IsBalloon = false;
			m_myToolTip.ShowAlways = true;

			m_bDialogIsShown = false;
			m_editModus = EditModus.INIT;
		}
		/// <summary>
		/// Stores the receiver used for drops and toolbar commands, then loads the data, optionally
		/// repainting.
		/// </summary>
		public void RegisterDragDropHandler(FloorData data, IDropReceiver dragDropHandler, bool bRedraw)
		{
			m_dragDropHandler = dragDropHandler;
			OnReceiveData(data, bRedraw);
		}
		public void OnReceiveData(FloorData data, bool bRedraw)
		{
			m_Data = data;
			m_nMaxIndexColRight = data.m_nIndexColRight;
			m_nMaxIndexColLeft = data.m_nIndexColLeft;
			m_nMaxIndexRow = data.m_nIndexRow;
			// The left list's index 0 shares a screen column with the right list's index 0, hence
			// the -1. Example: right 5 and left 3 give 7 columns. Screen columns 0 and 1 hold left
			// indices 2 and 1, and columns 2 to 6 hold right indices 0 to 4.
			m_nUsedCols = m_nMaxIndexColRight + m_nMaxIndexColLeft - 1;
			m_nUsedRows = m_nMaxIndexRow;
			m_nUsedColsWidth = m_nUsedCols * m_nIconWidthAndDist + m_nTextBoxWidthLeft + m_nTextBoxWidthRight;
			m_nUsedRowsHeight = m_nUsedRows * m_nIconHeightAndDist;
			// Setting Text raises TextChanged, which writes the same value back into m_Data, since
			// m_Data is already assigned.
			textBox1.Text = data.m_strRoomTextLeft;				//DRS
			textBox2.Text = data.m_strRoomTextRight;			//DRS
			if(bRedraw)
			{
				this.Refresh();
			}
		}
		/// <summary>
		/// Lays out the grid from scratch on each paint. It computes the offsets, draws each
		/// visible object and records its location for later hit-tests and highlight redraws.
		/// </summary>
		private void Ctr_Floor_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(m_Data != null)
			{
				Point ptOwn;
				int nWidth, nHeight;
				nWidth = this.Width - vScrollBar1.Width;
				nHeight = this.Height - toolStrip1.Height - hScrollBar1.Height;
				// Free width left after the grid, one spare icon and 1 px. When negative, the
				// overflow becomes the scroll range and the current scroll value becomes a
				// negative offset. Example: width 400, grid 500, icon 24 gives -125, so Maximum is
				// 125, and a scroll value of 40 shifts the grid by -40. Otherwise the grid is
				// centred.
				m_nxScrollOffSet = nWidth - m_nUsedColsWidth - m_nIconWidthAndDist - 1; // rechts Icon und 1 Pixel Platz
				if(m_nxScrollOffSet < 0)
				{
					int nXTemp = hScrollBar1.Value;
					hScrollBar1.Maximum = Math.Abs(m_nxScrollOffSet);
					m_nxScrollOffSet = -nXTemp;
				}
				else
				{
					hScrollBar1.Value = 0;
					hScrollBar1.Maximum = 0;
					m_nxScrollOffSet = (nWidth - m_nUsedColsWidth) / 2;
				}
				// Same test vertically, but a grid that fits stays at the top instead of being
				// centred.
				m_nyScrollOffSet = nHeight - m_nUsedRowsHeight - m_nIconHeightAndDist - 2;
				if(m_nyScrollOffSet < 0)
				{
					int nYTemp = vScrollBar1.Value;
					vScrollBar1.Maximum = Math.Abs(m_nyScrollOffSet);
					m_nyScrollOffSet = -nYTemp;
				}
				else
				{
					m_nyScrollOffSet = 0;
					vScrollBar1.Value = 0;
					vScrollBar1.Maximum = 0;
				}
				m_nyScrollOffSet += 2; // oben noch 2 Pixels
				int nExtractedX, nExtractedY;
				// Index 0 is the right-hand column list and index 1 the left-hand one. Both are
				// drawn the same way.
				for(int i = 0; i < 2; i++)
				{
					foreach(Column col in m_Data.XAxisList[i])
					{
						foreach(GraphicObject_Base go in col.m_nGraphicObjectList)
						{
							nExtractedX = go.Column.m_nxOffSet + m_nxScrollOffSet + m_nTextBoxWidthLeft;
							nExtractedY = go.Row.m_nyOffSet + m_nyScrollOffSet + m_nIconHeightAndDist;
							// Icons partly cut off at the left or bottom edge still count as
							// visible. Objects outside keep their old location and are marked
							// invisible, so highlight routines skip them.
							if(nExtractedX > -m_nIconWidthAndDist && nExtractedX < nWidth && nExtractedY > 0 && nExtractedY < nHeight + m_nIconHeightAndDist)
							{
								e.Graphics.DrawImage((Image)MyGlobals.g_Bitmap[go.GetImageIndex()], nExtractedX, nExtractedY);
								go.setLocation(nExtractedX, nExtractedY);
								go.m_bIsVisible = true;
							}
							else
							{
								go.m_bIsVisible = false;
							}
						}
					}
				}
				// The right box sits after the grid. Both boxes move with horizontal scrolling but
				// stay at a fixed height.
				ptOwn = new Point(m_nUsedColsWidth + m_nxScrollOffSet - m_nTextBoxWidthRight + m_nTextBoxBorder, m_nIconHeightAndDist + 3);
				textBox1.Location = new Point(m_nxScrollOffSet + m_nTextBoxBorder, m_nIconHeightAndDist + 3);
				textBox2.Location = ptOwn;
			}
		}
		/// <summary>
		/// Hit-tests the cursor, rebuilds the highlight and tooltip for the object under it, and
		/// starts a drag if the left button is held. Leaving all objects removes the highlight.
		/// </summary>
		private void Ctr_Floor_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(m_Data != null)
			{
				GraphicObject_Base go = GetGoFromMousePosition(e.X, e.Y);
				m_strToolTipText = "";
				if(go != null)
				{
					HighlightEditableObjects(go);
					if(go.m_classType == ClassType.Start)
					{
						m_strToolTipText = ResString.strDragDrop;
					}
					else
					{
						PipeCollection pipecollection = go.GetUniquePipeCollection();
						if(pipecollection != null)
						{
							if(pipecollection.Section.Editable)
							{
								SectionData secData = pipecollection.Section.SectionData;
								m_strToolTipText = ResString.X_FM1;
								// When the length comes from the drawing, both the length and the
								// angle count are replaced by the same resource text.
								if(secData.m_bLengthFromDrawing)
									m_strToolTipText += ResString.X_FM2;
								else
									m_strToolTipText += secData.m_dLength.ToString(MyGlobals.g_CultureInfo) + " m";
								m_strToolTipText += "\n";
								m_strToolTipText += ResString.X_FM3;
								if(secData.m_bLengthFromDrawing)
									m_strToolTipText += ResString.X_FM2;
								else
									m_strToolTipText += secData.m_nAngleCount.ToString() + ResString.X_FM5;
								m_strToolTipText += "\n";
								m_strToolTipText += ResString.X_FM4;
							}
						}
						else
						{
							// Objects outside any pipe collection show the symbol name found at
							// their index, if one exists.
							int nIndex = go.GetIndex();
							SymbolData symbolData = MyGlobals.g_SymbolData[nIndex];
							if(symbolData != null)
							{
								m_strToolTipText = symbolData.m_strObjName;
							}
						}
					}
					m_myToolTip.SetToolTip(this, m_strToolTipText);
					if(e.Button == MouseButtons.Left)
						DoDrag(go);
				}
				else
				{
					eraseGoBitmap();
				}
			}
		}
		/// <summary>
		/// Only the first section of the object is considered, and only editable sections are
		/// highlighted. The highlight is rebuilt only when the section or edit mode changes, so
		/// moving within one section does not redraw on every mouse move. Over a non-editable
		/// section the existing highlight stays.
		/// </summary>
		public void HighlightEditableObjects(GraphicObject_Base go)
		{
			ArrayList sectionList = new ArrayList();
			go.getSectionList(ref sectionList);
			if(sectionList.Count > 0)
			{
				Section section = (Section)sectionList[0];
				if(section != null && section.Editable)
				{
					EditModus editModus = go.getEditModus();
					if(section != m_highlightSection || m_editModus != editModus)
					{
						eraseGoBitmap();
						if(editModus == EditModus.SINGLEEDIT)
						{
							m_goHighlightList.Add(go);
						}
						else
						{
							section.GetGoForHighlight(ref m_goHighlightList);
						}
						highlightHighlightList();
						m_highlightSection = section;
						m_editModus = editModus;
					}
				}
			}
		}
		/// <summary>
		/// Draws directly on the control outside Paint, so the result lasts only until the next
		/// repaint. Objects not drawn in the last paint are skipped.
		/// </summary>
		public void highlightHighlightList()
		{
			Graphics g = this.CreateGraphics();
			foreach(GraphicObject_Base go in m_goHighlightList)
			{
				if(go.m_bIsVisible == true)
				{
					go.Selected = true;
					g.DrawImage((Image)MyGlobals.g_Bitmap[go.GetImageIndex()], go.m_ptLocation);
				}
			}
			g.Dispose();
		}
		public void eraseGoBitmap()
		{
			if(m_highlightSection != null)
			{
				// Clears tooltips first, so a stale section tooltip does not outlive the
				// highlight.
				m_myToolTip.RemoveAll();
				Graphics g = this.CreateGraphics();
				foreach(GraphicObject_Base go in m_goHighlightList)
				{
					if(go.m_bIsVisible == true)
					{
						go.Selected = false;
						g.DrawImage((Image)MyGlobals.g_Bitmap[go.GetImageIndex()], go.m_ptLocation);
					}
				}
				g.Dispose();
				m_goHighlightList.Clear();
				m_highlightSection = null;
				m_editModus = EditModus.INIT;
			}
		}
		/// <summary>
		/// Column = (X minus scroll offset minus left box) / pitch, and rows count upward from the
		/// bottom. Example: offset 0, left box 100 and X 172 give column 3, which with 3 left
		/// columns maps to right index 1. A negative row or a column past the right list returns
		/// null. Clicks in the left box area can map to the main start object.
		/// </summary>
		private GraphicObject_Base GetGoFromMousePosition(int X, int Y)
		{
			int nColDragDrop = (X - m_nxScrollOffSet - m_nTextBoxWidthLeft) / m_nIconWidthAndDist;
			int nRowDragDrop = m_nMaxIndexRow - (Y - m_nyScrollOffSet) / m_nIconHeightAndDist;
			if(nRowDragDrop >= 0)
			{
				if(nColDragDrop >= m_nMaxIndexColLeft - 1)
				{
					nColDragDrop -= (m_nMaxIndexColLeft - 1);
					if(nColDragDrop < m_nMaxIndexColRight)
					{
						Column col = (Column)m_Data.XAxisList[0][nColDragDrop];
						foreach(GraphicObject_Base goColTmp in col.m_nGraphicObjectList)
						{
							if(goColTmp.Row.Index == nRowDragDrop)
							{
								return goColTmp;
							}
						}
					}
					else // zu weit nach rechts
					{
						return null;
					}
				}
				else if(X > m_nxScrollOffSet + m_nTextBoxWidthLeft) // links
				{
					// Mirrors screen columns into left-list indices, e.g. with 3 left columns
					// screen column 0 becomes index 2.
					nColDragDrop = m_nMaxIndexColLeft - nColDragDrop - 1;
					Column col = (Column)m_Data.XAxisList[1][nColDragDrop];
					foreach(GraphicObject_Base goColTmp in col.m_nGraphicObjectList)
					{
						if(goColTmp.Row.Index == nRowDragDrop)
						{
							return goColTmp;
						}
					}
				}
				else // mainstart
				{
					if(m_Data != null)
						return m_Data.m_goMainStart;
					else
						return null;
				}
			}
			return null;
		}

		private void Ctr_Floor_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				GraphicObject_Base go = null;
				DoDrag(go);
			}
			else if(e.Button == MouseButtons.Right)
			{
				if(m_editModus == EditModus.SINGLEEDIT)
				{
					return;
				}
				else if(m_editModus == EditModus.MULTIEDIT)
				{
					Section section = m_highlightSection;
					DlgChangeSectionData dlgEdit = new DlgChangeSectionData();
					Point ptScreen;
					ptScreen = new Point((ClientRectangle.Width / 2) - (dlgEdit.Width / 2), ClientRectangle.Bottom);
					ptScreen = PointToScreen(ptScreen);
					dlgEdit.SetParentData(m_Data, this, section, ptScreen);
					// Set around the modal call so MouseLeave, raised while the dialog has focus,
					// keeps the highlight.
					m_bDialogIsShown = true;
					DialogResult result = dlgEdit.ShowDialog(this);
					m_bDialogIsShown = false;
					if(result == DialogResult.OK)
					{
						eraseGoBitmap();
						if(Settings.Default.ShowTSDlg)
						{
							DlgTSWarning dlgTSWarn = new DlgTSWarning();
							ptScreen = new Point((ClientRectangle.Width / 2) - (dlgEdit.Width / 2), ClientRectangle.Bottom);
							ptScreen = PointToScreen(ptScreen);
							dlgTSWarn.ShowDialog();
						}
					}
					else
					{
						eraseGoBitmap();
					}
				}
			}
		}
		/// <summary>
		/// Replaces the list object itself. The next eraseGoBitmap clears whichever list was passed
		/// here.
		/// </summary>
		public void SetHighlightList(ArrayList highlightList)
		{
			m_goHighlightList = highlightList;
		}
		public void SetEditModus(EditModus editModus)
		{
			m_editModus = editModus;
		}
		public void SetHighlightSection(Section highlightSection)
		{
			m_highlightSection = highlightSection;
		}
		private void DoDrag(GraphicObject_Base go)
		{
			if(go != null)
			{
				// DoDragDrop blocks until the drag ends, and goes on to raise DragOver and
				// DragDrop here.
				DoDragDrop(go, go.DragEffect);
			}
		}

		/// <summary>
		/// goDropTarget holds the dragged payload and goDragDrop the object under the cursor. The
		/// payload is tried as four concrete types in order, and any other data is ignored. Drops
		/// the object refuses, or a drop onto itself, do nothing. Otherwise the receiver gets the
		/// drop and then the remove-and-copy command, with m_waitCommand set first.
		/// </summary>
		private void Ctr_Floor_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			Point ptTmp;
			GraphicObject_Base goDragDrop;
			ptTmp = this.PointToClient(new Point(e.X, e.Y));
			goDragDrop = GetGoFromMousePosition(ptTmp.X, ptTmp.Y);
			if(goDragDrop != null)
			{
				GraphicObject_Base goDropTarget;
				if(e.Data.GetDataPresent(typeof(GraphicObject_Object)))
				{
					goDropTarget = (GraphicObject_Base)e.Data.GetData(typeof(GraphicObject_Object));
				}
				else if(e.Data.GetDataPresent(typeof(GraphicObject_Knot_User)))
				{
					goDropTarget = (GraphicObject_Base)e.Data.GetData(typeof(GraphicObject_Knot_User));
				}
				else if(e.Data.GetDataPresent(typeof(GraphicObject_Angle_User)))
				{
					goDropTarget = (GraphicObject_Base)e.Data.GetData(typeof(GraphicObject_Angle_User));
				}
				else if(e.Data.GetDataPresent(typeof(GraphicObject_Start)))
				{
					goDropTarget = (GraphicObject_Base)e.Data.GetData(typeof(GraphicObject_Start));
				}
				else
					return;
				if(!goDragDrop.AllowDrop(goDropTarget))
					return;
				if(goDropTarget != goDragDrop)
				{
					m_dragDropHandler.OnReceiveDrop(goDropTarget, goDragDrop);
					Handler_Floor dragDropHandler = (Handler_Floor)m_dragDropHandler;
					m_Data.m_waitCommand = Command.cmdRemoveAndCopy_Handler_Floor;
					m_dragDropHandler.OnReceiveCommand(Command.cmdRemoveAndCopy_Handler_Floor, 0, 0);
				}
			}
		}

		/// <summary>
		/// Repeats DragDrop's tests, so the cursor shows an effect exactly when a drop would be
		/// passed on.
		/// </summary>
		private void Ctr_Floor_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			Point ptTmp;
			GraphicObject_Base goDragDrop;
			ptTmp = this.PointToClient(new Point(e.X, e.Y));
			goDragDrop = GetGoFromMousePosition(ptTmp.X, ptTmp.Y);
			if(goDragDrop != null)
			{
				GraphicObject_Base goDropTarget;
				if(e.Data.GetDataPresent(typeof(GraphicObject_Object)))
				{
					goDropTarget = (GraphicObject_Base)e.Data.GetData(typeof(GraphicObject_Object));
				}
				else if(e.Data.GetDataPresent(typeof(GraphicObject_Knot_User)))
				{
					goDropTarget = (GraphicObject_Base)e.Data.GetData(typeof(GraphicObject_Knot_User));
				}
				else if(e.Data.GetDataPresent(typeof(GraphicObject_Angle_User)))
				{
					goDropTarget = (GraphicObject_Base)e.Data.GetData(typeof(GraphicObject_Angle_User));
				}
				else if(e.Data.GetDataPresent(typeof(GraphicObject_Start)))
				{
					goDropTarget = (GraphicObject_Base)e.Data.GetData(typeof(GraphicObject_Start));
				}
				else
					return;
				if(!goDragDrop.AllowDrop(goDropTarget))
					return;
				if(goDropTarget != goDragDrop)
				{
					e.Effect = goDropTarget.DragEffect;
				}
				else
				{
					e.Effect = DragDropEffects.None;
				}
			}
			else
				e.Effect = DragDropEffects.None;
		}

		private void Ctr_Floor_SizeChanged(object sender, System.EventArgs e)
		{
			// Scroll ranges depend on the new size and are rebuilt in Paint, so the positions
			// restart at zero.
			hScrollBar1.Value = 0;
			vScrollBar1.Value = 0;
			this.Refresh();
		}

		private void hScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// Offsets are only computed in Paint, so scrolling needs a full repaint.
			this.Refresh();
		}

		private void vScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			this.Refresh();
		}

		private void Ctr_Floor_MouseLeave(object sender, System.EventArgs e)
		{
			if(!m_bDialogIsShown)
				eraseGoBitmap();
		}

		private void TSBtnNew_Click_1(object sender, System.EventArgs e)
		{
			// Toolbar commands are sent only once both data and a receiver exist.
			if(m_Data != null && m_dragDropHandler != null)
				m_dragDropHandler.OnReceiveCommand(Command.cmdNew_Handler_Floor, 0, 0);
		}

		private void TSBtnOpen_Click_1(object sender, System.EventArgs e)
		{
			if(m_Data != null && m_dragDropHandler != null)
				m_dragDropHandler.OnReceiveCommand(Command.cmdLoad_Handler_Floor, 0, 0);
		}

		private void TSBtnSave_Click_1(object sender, System.EventArgs e)
		{
			if(m_Data != null && m_dragDropHandler != null)
				m_dragDropHandler.OnReceiveCommand(Command.cmdSave_Handler_Floor, 0, 0);
		}

		private void TSBtnMirror_Click(object sender, System.EventArgs e)
		{
			if(m_Data != null && m_dragDropHandler != null)
				m_dragDropHandler.OnReceiveCommand(Command.cmdMirror_Handler_Floor, 0, 0);
		}
		private void TSBtnCopy_Click(object sender, System.EventArgs e)
		{
			if(m_Data != null && m_dragDropHandler != null)
				m_dragDropHandler.OnReceiveCommand(Command.cmdCopyDlg_Handler_Floor, 0, 0);
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			// Keeps the room text in the data in step with each edit.
			if(m_Data != null)
				m_Data.m_strRoomTextLeft = textBox1.Text;
		}

		private void textBox2_TextChanged(object sender, System.EventArgs e)
		{
			if(m_Data != null)
				m_Data.m_strRoomTextRight = textBox2.Text;
		}

		private void textBox1_Click(object sender, System.EventArgs e)
		{
			textBox1.SelectAll();
		}

		private void textBox2_Click(object sender, System.EventArgs e)
		{
			textBox2.SelectAll();
		}

		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			if(m_Data != null && m_dragDropHandler != null)
				m_dragDropHandler.OnReceiveCommand(Command.cmdCopyDlg_Handler_Floor, 0, 0);
		}

		private void btnLib_Click(object sender, System.EventArgs e)
		{
			// Opening the library needs only the receiver, not loaded data.
			if(m_dragDropHandler != null)
				m_dragDropHandler.OnReceiveCommand(Command.cmdLoad_OpenLibrary, 0, 0);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released, and only when disposing explicitly.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ctr_Floor));
			this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.TSBtnNew = new System.Windows.Forms.ToolStripButton();
			this.TSBtnOpen = new System.Windows.Forms.ToolStripButton();
			this.TSBtnSave = new System.Windows.Forms.ToolStripButton();
			this.TSBtnMirror = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
			this.btnCopy = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// hScrollBar1
			// 
			this.hScrollBar1.AccessibleDescription = null;
			this.hScrollBar1.AccessibleName = null;
			resources.ApplyResources(this.hScrollBar1, "hScrollBar1");
			this.hScrollBar1.BackgroundImage = null;
			this.hScrollBar1.Font = null;
			this.hScrollBar1.LargeChange = 1;
			this.hScrollBar1.Maximum = 0;
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
			// 
			// textBox1
			// 
			this.textBox1.AccessibleDescription = null;
			this.textBox1.AccessibleName = null;
			resources.ApplyResources(this.textBox1, "textBox1");
			this.textBox1.BackColor = System.Drawing.SystemColors.Info;
			this.textBox1.BackgroundImage = null;
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox1.Font = null;
			this.textBox1.Name = "textBox1";
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			this.textBox1.Click += new System.EventHandler(this.textBox1_Click);
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.AccessibleDescription = null;
			this.vScrollBar1.AccessibleName = null;
			resources.ApplyResources(this.vScrollBar1, "vScrollBar1");
			this.vScrollBar1.BackgroundImage = null;
			this.vScrollBar1.Font = null;
			this.vScrollBar1.LargeChange = 1;
			this.vScrollBar1.Maximum = 0;
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
			// 
			// toolStrip1
			// 
			this.toolStrip1.AccessibleDescription = null;
			this.toolStrip1.AccessibleName = null;
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.BackgroundImage = null;
			this.toolStrip1.Font = null;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSBtnNew,
            this.TSBtnOpen,
            this.TSBtnSave,
            this.TSBtnMirror,
            this.toolStripLabel1});
			this.toolStrip1.Name = "toolStrip1";
			// 
			// TSBtnNew
			// 
			this.TSBtnNew.AccessibleDescription = null;
			this.TSBtnNew.AccessibleName = null;
			resources.ApplyResources(this.TSBtnNew, "TSBtnNew");
			this.TSBtnNew.BackgroundImage = null;
			this.TSBtnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.TSBtnNew.Image = global::Talrovel.Schemagenerator.Res__Other_Icons.NewDocument;
			this.TSBtnNew.Name = "TSBtnNew";
			this.TSBtnNew.Click += new System.EventHandler(this.TSBtnNew_Click_1);
			// 
			// TSBtnOpen
			// 
			this.TSBtnOpen.AccessibleDescription = null;
			this.TSBtnOpen.AccessibleName = null;
			resources.ApplyResources(this.TSBtnOpen, "TSBtnOpen");
			this.TSBtnOpen.BackgroundImage = null;
			this.TSBtnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.TSBtnOpen.Image = global::Talrovel.Schemagenerator.Res__Other_Icons.Open;
			this.TSBtnOpen.Name = "TSBtnOpen";
			this.TSBtnOpen.Click += new System.EventHandler(this.TSBtnOpen_Click_1);
			// 
			// TSBtnSave
			// 
			this.TSBtnSave.AccessibleDescription = null;
			this.TSBtnSave.AccessibleName = null;
			resources.ApplyResources(this.TSBtnSave, "TSBtnSave");
			this.TSBtnSave.BackgroundImage = null;
			this.TSBtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.TSBtnSave.Image = global::Talrovel.Schemagenerator.Res__Other_Icons.Save;
			this.TSBtnSave.Name = "TSBtnSave";
			this.TSBtnSave.Click += new System.EventHandler(this.TSBtnSave_Click_1);
			// 
			// TSBtnMirror
			// 
			this.TSBtnMirror.AccessibleDescription = null;
			this.TSBtnMirror.AccessibleName = null;
			resources.ApplyResources(this.TSBtnMirror, "TSBtnMirror");
			this.TSBtnMirror.BackgroundImage = null;
			this.TSBtnMirror.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.TSBtnMirror.Image = global::Talrovel.Schemagenerator.Res__Other_Icons.FlipHorizontal;
			this.TSBtnMirror.Name = "TSBtnMirror";
			this.TSBtnMirror.Click += new System.EventHandler(this.TSBtnMirror_Click);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.AccessibleDescription = null;
			this.toolStripLabel1.AccessibleName = null;
			this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
			this.toolStripLabel1.BackColor = System.Drawing.Color.Transparent;
			this.toolStripLabel1.BackgroundImage = null;
			this.toolStripLabel1.Name = "toolStripLabel1";
			// 
			// textBox2
			// 
			this.textBox2.AccessibleDescription = null;
			this.textBox2.AccessibleName = null;
			resources.ApplyResources(this.textBox2, "textBox2");
			this.textBox2.BackColor = System.Drawing.SystemColors.Info;
			this.textBox2.BackgroundImage = null;
			this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox2.Font = null;
			this.textBox2.Name = "textBox2";
			this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
			this.textBox2.Click += new System.EventHandler(this.textBox2_Click);
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.AccessibleDescription = null;
			this.toolStripButton1.AccessibleName = null;
			resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
			this.toolStripButton1.BackgroundImage = null;
			this.toolStripButton1.Name = "toolStripButton1";
			// 
			// toolStripButton2
			// 
			this.toolStripButton2.AccessibleDescription = null;
			this.toolStripButton2.AccessibleName = null;
			resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
			this.toolStripButton2.BackgroundImage = null;
			this.toolStripButton2.Name = "toolStripButton2";
			// 
			// toolStripButton3
			// 
			this.toolStripButton3.AccessibleDescription = null;
			this.toolStripButton3.AccessibleName = null;
			resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
			this.toolStripButton3.BackgroundImage = null;
			this.toolStripButton3.Name = "toolStripButton3";
			// 
			// toolStripButton4
			// 
			this.toolStripButton4.AccessibleDescription = null;
			this.toolStripButton4.AccessibleName = null;
			resources.ApplyResources(this.toolStripButton4, "toolStripButton4");
			this.toolStripButton4.BackgroundImage = null;
			this.toolStripButton4.Name = "toolStripButton4";
			// 
			// btnCopy
			// 
			this.btnCopy.AccessibleDescription = null;
			this.btnCopy.AccessibleName = null;
			resources.ApplyResources(this.btnCopy, "btnCopy");
			this.btnCopy.BackColor = System.Drawing.SystemColors.ControlLight;
			this.btnCopy.BackgroundImage = null;
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.UseVisualStyleBackColor = false;
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// button2
			// 
			this.button2.AccessibleDescription = null;
			this.button2.AccessibleName = null;
			resources.ApplyResources(this.button2, "button2");
			this.button2.BackColor = System.Drawing.SystemColors.ControlLight;
			this.button2.BackgroundImage = null;
			this.button2.Name = "button2";
			this.button2.UseVisualStyleBackColor = false;
			this.button2.Click += new System.EventHandler(this.btnLib_Click);
			// 
			// Ctr_Floor
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			this.AllowDrop = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.button2);
			this.Controls.Add(this.btnCopy);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.vScrollBar1);
			this.Controls.Add(this.hScrollBar1);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.textBox1);
			this.Font = null;
			this.Name = "Ctr_Floor";
			this.MouseLeave += new System.EventHandler(this.Ctr_Floor_MouseLeave);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Ctr_Floor_Paint);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.Ctr_Floor_DragOver);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Ctr_Floor_MouseMove);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Ctr_Floor_DragDrop);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Ctr_Floor_MouseDown);
			this.SizeChanged += new System.EventHandler(this.Ctr_Floor_SizeChanged);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
