#define TESTCODE

using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.ComponentModel;

using System.Collections;

using Talrovel.ClassicPipeWork;


namespace Talrovel.Schemagenerator
{
	public partial class Ctr_StrandCollection : System.Windows.Forms.UserControl, IReceiver_StrandCollectionData
	{

		private enum MouseEvents
		{
			ME_LeftDoubleClick = 0,
			ME_RightClick = 1,
			ME_LeftClick = 2
		}
		
		private IDropReceiver m_dragDropHandler;
		private StrandCollectionData m_Data;		// local copy of data
		private ToolTip m_myToolTip;			// local copy of tooltip

		// Some Variables for intern DrawControl
		private int      m_nFloorLabelWidth;
		private int m_nRectWidthDistance;
		private int m_nRectHeightDistance;
		private int      m_nRectAndDistWidth;
		private int      m_nRectAndDistHeight;
		private int      m_nRectWidth;
		private int m_nWallWidth;
		private int m_nLabelHeight;
		private ArrayList m_VisibleWallList;
		private ArrayList m_VisibleStrandList;

		private int      m_nStrandCollectionRasterCountX;
		private int      m_nStrandCollectionRasterCountY;
		private int      m_nScreenRasterCountX;
		private int      m_nScreenRasterCountY;

		// static variables
		public static GridType m_gridType = GridType.StrandCollection;

		// The current Object on Mouse Position
		GraphicObject_Base m_goMouseOnOld;

		public class Wall
		{
			public static readonly int m_nWallWidth = Handler_Strand.m_nWallWidth;
			public static readonly int m_nLabelHeight = Handler_Strand.m_nLabelHeight;
			public static readonly int m_nRectDistanceHeight = Handler_Strand.m_nRectDistanceHeight;

			// Strand Collection ( our data based on full rastercoordinates )
			int m_nWidthOffSet;				// initialwidth of controll inclusive labelwidth
			int m_nHeightOffSet;				// initialheight of controll inclusive labelheight
			int m_nFloorCountHeight;			// height of all Floors belonging to strand

			// Limits of Wall (in Pixel) (usually given by ScreenLimits)
			int m_xMin;
			int m_xMax;
			int m_yMin;
			int m_yMax;

			public Wall( int nWidthOffSet, int nHeightOffSet )
			{
				m_nWidthOffSet = nWidthOffSet;
				m_nHeightOffSet = nHeightOffSet;
			}
			public bool isVisible()
			{
				int x = m_nWidthOffSet;
				int y = m_nHeightOffSet;

				// Level Floor Rectangle
				if( x >= m_xMin && x <= m_xMax)
					return true;
				return false;
			} // end of isVisible

			public bool isHit(int X)
			{
				if( X > m_nWidthOffSet && X < (m_nWidthOffSet + m_nWallWidth))
					return true;
				return false;
			} // end of isHit

			public void setDrawLimits( int xMin, int xMax, int yMin, int yMax, int nFloorCount )
			{
				m_xMin = xMin;
				m_xMax = xMax;
				m_yMin = yMin;
				m_yMax = yMax;
				m_nFloorCountHeight = m_yMin + nFloorCount*Handler_Strand.m_nRectAndDistHeight;
			} // end of setDrawLimits

			public void PaintWall(ref PaintEventArgs e)
			{
				int x = m_nWidthOffSet;
				int y = m_yMin - m_nLabelHeight - m_nRectDistanceHeight;

				if( x >= m_xMin && x <= m_xMax )
				{
					HatchBrush bTmp = new HatchBrush(HatchStyle.HorizontalBrick, Color.White, Color.IndianRed);
					SolidBrush b = new SolidBrush(Color.White);
					// Level Label Rectangle
					e.Graphics.FillRectangle(b, x, y, m_nWallWidth, Handler_Strand.m_nLabelHeight);
					e.Graphics.DrawRectangle(Pens.Black, x, y, m_nWallWidth, Handler_Strand.m_nLabelHeight);

					// Level Floor Rectangle
					y += Handler_Strand.m_nLabelHeight + Handler_Strand.m_nRectDistanceHeight;

					int nMinTmp;
					if (m_nFloorCountHeight<m_yMax)
						nMinTmp=m_nFloorCountHeight;
					else
						nMinTmp=m_yMax;

					e.Graphics.FillRectangle(bTmp, x,y, m_nWallWidth, (nMinTmp-2*Handler_Strand.m_nRectAndDistHeight) );
					e.Graphics.DrawRectangle(Pens.Black, x,y, m_nWallWidth, (nMinTmp-2*Handler_Strand.m_nRectAndDistHeight) );
					e.Graphics.FillRectangle(b, x,nMinTmp, m_nWallWidth, Handler_Strand.m_nLabelHeight);
					e.Graphics.DrawRectangle(Pens.Black, x,nMinTmp, m_nWallWidth, Handler_Strand.m_nLabelHeight);
				} // end of if wall in visible area
			}
		} // end of class Wall


		// Constructor of Ctr_StrandCollection
		public Ctr_StrandCollection()
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				m_Data = null;
				m_myToolTip = new ToolTip();			// create an instance of tooltip
				m_myToolTip.IsBalloon = false;			// set some members on tooltip object
				m_myToolTip.ShowAlways = true;

				// Recalculate Rastersize based on Sceeresolution
				m_goMouseOnOld = null;
				m_nFloorLabelWidth  = Handler_Strand.m_nFloorLabelWidth;
				m_nRectWidthDistance = Handler_Strand.m_nRectDistanceWidth;
				m_nRectHeightDistance = Handler_Strand.m_nRectDistanceHeight;
				m_nRectAndDistWidth  = Handler_Strand.m_nRectAndDistWidth;
				m_nRectWidth        = Handler_Strand.m_nRectWidth;
				m_nWallWidth       = Handler_Strand.m_nWallWidth;
				m_nRectAndDistHeight = Handler_Strand.m_nRectAndDistHeight;
				m_nLabelHeight      = Handler_Strand.m_nFloorLabelHeight;

				m_VisibleStrandList = new ArrayList();
				m_VisibleWallList = new ArrayList();
			}

		private void Ctr_StrandCollection_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) 
		{
			GraphicObject_Base go = null;

			if( e.Button == MouseButtons.Right )
			{
				MouseClickHandler(MouseEvents.ME_RightClick);
			} // end of if( e.Button == MouseButtons.Right )
			else
				// do a dragndrop
				DoDrag(go);

		}
			
		private void DoDrag(GraphicObject_Base go)
		{
			if( go != null )
			{
				// start drag when go2Drag is initialized and goDragSource NOT initialized
				DoDragDrop(go, go.DragEffect);
				return;
			}

			// no valid go2drag object found so we must search for another dragobject
			Point ptMouse = this.PointToClient(Cursor.Position);
			HitStatus hitStatus = HitStatus.hitNone;
			int		hitStatusData1 = 0;
			int		hitStatusData2 = 0;
			Handler_Floor		hndlrFloor = null;

			GetGoFromMousePosition(ptMouse.X, ptMouse.Y, out hitStatus, out hitStatusData1, out hitStatusData2, out hndlrFloor);

			if( hitStatus == HitStatus.hitFloor )
			{
				// start copy Floor
				DDCopyObject ddco = new DDCopyObject(CopyType.copyFloor);
				ddco.m_FloorNr = hitStatusData1;
				DoDragDrop(ddco,DragDropEffects.Copy);
				return;
			} // end of if hitStatus==hitFloor
			if( hitStatus == HitStatus.hitLabelUp && hitStatusData2 > 0 )
			{
				Handler_Strand objStrand;
				objStrand = (Handler_Strand)m_VisibleStrandList[hitStatusData2 -1 ];
				// start copy Strand
				DDCopyObject ddco = new DDCopyObject(CopyType.copyStrand);
				ddco.m_CableNr = hitStatusData2;
				DoDragDrop(ddco,DragDropEffects.Copy);
				return;
			} // end of if hitStatus==hitLabelUp

		} // end of DoDrag


		private void Ctr_Floor_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// get mousepoint, transform, get item under mouseposition
			Point ptClient = this.PointToClient( new Point(e.X, e.Y) );
			HitStatus hitStatus = HitStatus.hitNone;
			int		hitStatusData1 = 0;
			int		hitStatusData2 = 0;
			Handler_Floor		hndlrFloor = null;

			GraphicObject_Base goDragDest = GetGoFromMousePosition(ptClient.X, ptClient.Y, out hitStatus, out hitStatusData1, out hitStatusData2, out hndlrFloor);
			if( goDragDest != null )
			{
				GraphicObject_Base goDragSource;
				// Get Source
				if( e.Data.GetDataPresent(typeof(GraphicObject_Object)) )
					goDragSource = (GraphicObject_Base)e.Data.GetData(typeof(GraphicObject_Object));
				else if( e.Data.GetDataPresent(typeof(GraphicObject_Knot_User)) )
					goDragSource = (GraphicObject_Base)e.Data.GetData(typeof(GraphicObject_Knot_User));
				else if( e.Data.GetDataPresent(typeof(GraphicObject_Angle_User)) )
					goDragSource = (GraphicObject_Base)e.Data.GetData(typeof(GraphicObject_Angle_User));
				else 
					return;

				
				if( ! goDragDest.AllowDrop(goDragSource) )
				{
					return;
				}
				// do drop
				// ask the registered form for more details
				if( goDragSource != goDragDest )
					m_dragDropHandler.OnReceiveDrop(goDragSource, goDragDest);
			}
		} // end of Ctr_Floor_DragDrop

		public void RegisterDragDropHandler(StrandCollectionData data, IDropReceiver dragDropHandler, bool bRedraw)
		{
			m_dragDropHandler = dragDropHandler;
			OnReceiveData(data, bRedraw);
		} // end of RegisterDragDropHandler


		public void OnReceiveData(StrandCollectionData data, bool bRedraw)
		{
			m_Data = data;
			CalculateScrollBar();
			if( bRedraw )
				Refresh();
		} // end of OnReceiveData

		public void ResetScrollBars()
		{
			hScrollBar1.Value = hScrollBar1.Minimum;
			vScrollBar1.Value = vScrollBar1.Minimum;
		} // end of ResetScrollBars

		private void Ctr_StrandCollection_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

#if TESTCODE
			if( m_Data != null && m_VisibleStrandList.Count > 0)
			{
				Handler_Strand strandHandler;
				strandHandler = (Handler_Strand)m_VisibleStrandList[0];

				// first paint Levels Labels
				m_Data.m_objLevels.PaintFloorLabels(ref e);

				// then paint Walls in visible Area
				foreach (Wall objWall in m_VisibleWallList)
				{
					objWall.PaintWall(ref e);
				}
				
				string strColumnLabel = "Label";

				// then paint Strands
				foreach(Handler_Strand objStrand in m_VisibleStrandList)
				{
					objStrand.PaintStrand(ref e);
					objStrand.PaintStrandLabelUp(ref e, strColumnLabel);
					objStrand.PaintStrandLabelDown(ref e);
				}

			} // end of if( m_Data != null )
#endif
		} // end of Ctr_StrandCollection_Paint
		
		private GraphicObject_Base GetGoFromMousePosition(int X, int Y, out HitStatus hitStatus, out int hitStatusData1, out int hitStatusData2, out Handler_Floor hndlrFloor)
		{
			// init from param
			hitStatus = HitStatus.hitNone;
			hitStatusData1 = 0;
			hitStatusData2 = 0;
			hndlrFloor = null;

			GraphicObject_Base goReturn = null;

			if( m_Data != null )
			{
				Handler_Strand		strdOld = null;
				Handler_Strand		strdNew;
				Handler_Strand		strdHit = null;
				int			nOffsetOld = 0;
				int			nOffsetHit = 0;
				int nOffsetNew;
				int nMouseOnLabel = toolStrip1.Height;
				string strRaster = "";

				if( m_VisibleStrandList.Count > 0 )
				{
					strdOld = (Handler_Strand)m_VisibleStrandList[0];
					// init varss
					nOffsetOld = strdOld.m_Data.m_nWidthOffSet;

					// hit left of strands?
					if( X < ( m_nFloorLabelWidth ) )
					{
						int nFloorLabelCount = strdOld.m_Data.m_FloorList.Count + 2;
						int nHitLabelCount = nFloorLabelCount - ( Y + Handler_Strand.m_nRectDistanceHeight ) / ( Handler_Strand.m_nFloorLabelHeight + Handler_Strand.m_nRectDistanceHeight );
						nHitLabelCount -= strdOld.m_nScrollRow;
						if( nHitLabelCount >= 0 && nHitLabelCount < nFloorLabelCount )
						{
							if( Y < ( nMouseOnLabel + Handler_Strand.m_nLabelHeight + Handler_Strand.m_nRectDistanceHeight ) )
								hitStatus = HitStatus.hitFloorUp;
							else if( nHitLabelCount == 0 )
								hitStatus = HitStatus.hitFloorDown;
							else
							{
								hitStatus = HitStatus.hitFloor;
								hitStatusData1 = nFloorLabelCount - nHitLabelCount - 2 ; // floordatas are in levels List in the same order
							}
						} // end of if( nHitLabelCount >= 0 &&..
						return null;
					} // end of if( X < m_nFloorLabelWidth )
					// hit str.??
					int i = 0;
					for( ; i < m_VisibleStrandList.Count; i++ )
					{

						strdNew = (Handler_Strand)m_VisibleStrandList[i];
						// init varss
						nOffsetNew = strdNew.m_Data.m_nWidthOffSet;

						if( X > nOffsetOld && X < nOffsetNew )
						{
							strdHit = strdOld;
							nOffsetHit = nOffsetOld;
							break;
						}
						if( X > nOffsetNew )
						{
							strdHit = strdNew;
							nOffsetHit = nOffsetNew;
						}

						nOffsetOld = nOffsetNew;
						strdOld = strdNew;
					} // end of for all visible strands

					if( strdHit != null )
					{
						hitStatusData2 = i; // give the visiblestrand id to hitStatusData
						goReturn = strdHit.GetGoFromMousePosition(X, Y, nOffsetHit, nMouseOnLabel, out strRaster, ref hitStatus, ref hndlrFloor);
						if( goReturn != null)
						{
							if(goReturn.m_classType==ClassType.Object)
							{
								GraphicObject_Object goTmpObject = (GraphicObject_Object)goReturn;
								hitStatusData1 = goTmpObject.GetIndex();
								strRaster+=goTmpObject.SubType.ToString();
							}
							else
							{
								strRaster+=goReturn.m_classType.ToString();
							}
							if( goReturn != m_goMouseOnOld )
							{
								Graphics gr = CreateGraphics();
								if( m_goMouseOnOld != null )
								{
									m_goMouseOnOld.Selected = false;
									gr.DrawImage(MyGlobals.g_Bitmap[m_goMouseOnOld.GetImageIndex()], m_goMouseOnOld.GetStrandLocation());
								}
								goReturn.Selected = true;
								gr.DrawImage(MyGlobals.g_Bitmap[goReturn.GetImageIndex()], goReturn.GetStrandLocation());
								gr.Dispose();
								m_goMouseOnOld = goReturn;
							} // end of if( goReturn != goMouseOnOld )
						} // end of if( goReturn != null )
						else if( m_goMouseOnOld != null )
						{
							Graphics gr = CreateGraphics();
							m_goMouseOnOld.Selected = false;
							gr.DrawImage(MyGlobals.g_Bitmap[m_goMouseOnOld.GetImageIndex()], m_goMouseOnOld.GetStrandLocation());
							gr.Dispose();
							m_goMouseOnOld = null;
						} // end of else if goReturn != null
					} // end of if( strdHit != null )

					if( hitStatus == HitStatus.hitNone )
					{
						foreach (Wall objWall in m_VisibleWallList)
						{
							if( objWall.isHit(X) )
							{
								hitStatus = HitStatus.hitWall;
							}
						}
					} // end of hit Wall

				} // end of if( m_VisibleStrandList.Count > 0 )
			} // end of if( m_Data != null )
			return goReturn;
		} // end of GetGoFromMousePosition

		private void Ctr_StrandCollection_MouseLeave(object sender, System.EventArgs e)
		{
			if( m_goMouseOnOld != null )
			{
				Graphics gr = CreateGraphics();
				m_goMouseOnOld.Selected = false;
				gr.DrawImage(MyGlobals.g_Bitmap[m_goMouseOnOld.GetImageIndex()], m_goMouseOnOld.GetStrandLocation());
				gr.Dispose();
				m_goMouseOnOld = null;
			} // end of if( m_goMouseOnOld != null )
		}

		private void Ctr_StrandCollection_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{

			// get mousepoint, transform, get item under mouseposition
			Point ptClient = this.PointToClient( new Point(e.X, e.Y) );
			HitStatus hitStatus = HitStatus.hitNone;
			int		hitStatusData1 = 0;
			int		hitStatusData2 = 0;
			Handler_Floor		hndlrFloor = null;
	
			GraphicObject_Base goDragDest = GetGoFromMousePosition(ptClient.X, ptClient.Y, out hitStatus, out hitStatusData1, out hitStatusData2, out hndlrFloor);

			if( goDragDest != null )
			{
				GraphicObject_Base goDragSource;

				// Get Source
				if( e.Data.GetDataPresent(typeof(GraphicObject_Object)) )
				{
					goDragSource = (GraphicObject_Base)e.Data.GetData(typeof(GraphicObject_Object));
				}
				else if( e.Data.GetDataPresent(typeof(GraphicObject_Knot_User)) )
					goDragSource = (GraphicObject_Base)e.Data.GetData(typeof(GraphicObject_Knot_User));
				else if( e.Data.GetDataPresent(typeof(GraphicObject_Angle_User)) )
					goDragSource = (GraphicObject_Base)e.Data.GetData(typeof(GraphicObject_Angle_User));
				else if( e.Data.GetDataPresent(typeof(GraphicObject_Start)) )
					goDragSource = (GraphicObject_Base)e.Data.GetData(typeof(GraphicObject_Start));
				else
				{
					return;
				}

				if( ! goDragDest.AllowDrop(goDragSource) )
				{
					return;
				}
				// drop should be allowed
				if( goDragDest != goDragSource )
				{
					e.Effect = goDragSource.DragEffect;
				}
				else
					e.Effect = DragDropEffects.None;
			
			} // end of if( goDragDest != null )
			else // test Dest Drop for copyStrand / copyFloor
			{
				// query data format. IDataObject.GetDataPresent: checks to see whether the data
				// is in the specified format or can be converted to a specified format.
				if( e.Data.GetDataPresent(typeof(DDCopyObject)) )
				{
					DDCopyObject ddco= (DDCopyObject)e.Data.GetData(typeof(DDCopyObject));

					if( ddco.CopyType == CopyType.copyFloor )
					{
						if( hitStatus == HitStatus.hitFloor )
						{
							if(hitStatusData1 != ddco.m_FloorNr)
							{
								e.Effect = DragDropEffects.Copy;
							
							} // end of if hitStatusOk
							else
							{
									e.Effect = DragDropEffects.None;
							}
						} // end of if( hitStatus == HitStatus.hitFloor )
						else
						{
							e.Effect = DragDropEffects.None;
						}
					} // end of if( ddco.CopyType == CopyType.copyFloor )
					else if( ddco.CopyType == CopyType.copyStrand )
					{
						if( hitStatus == HitStatus.hitLabelUp )
						{
							if( hitStatusData2 > 0 )
							{
								if( hitStatusData2 != ddco.m_CableNr )
								{
								Handler_Strand objStrand;
								objStrand = (Handler_Strand)m_VisibleStrandList[hitStatusData2 -1 ];
									string strTmp = objStrand.m_objCable.m_objCableData.m_strCableLabel;

									e.Effect = DragDropEffects.Copy;
								}
								else
									e.Effect = DragDropEffects.None;
							} // end of hitStatusData2 > 0
							else
								e.Effect = DragDropEffects.None;
						} // end of if hitStatus == hitLabelUp
						else
						{
							e.Effect = DragDropEffects.None;
						}
					} // end of if( ddco.CopyType == CopyType.copyStrand )
				} // end of if( e.Data.GetDataPresent(DDCopyObject) )
				else
				{
					e.Effect = DragDropEffects.None;
				}
			}
			
		} // end of Ctr_StrandCollection_DragOver

		private void Ctr_StrandCollection_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// new/old GO e.g. to check if we need a call of repaint
			GraphicObject_Base goDragDest = null;


			// Sensational Point to get Raster and Hitstatus information
			HitStatus hitStatus = HitStatus.hitNone;
			int		hitStatusData1 = 0;
			int		hitStatusData2 = 0;
			Handler_Floor		hndlrFloor = null;

			goDragDest = GetGoFromMousePosition(e.X, e.Y, out hitStatus, out hitStatusData1, out hitStatusData2, out hndlrFloor);


			// show some details
			switch (hitStatus)
			{
				case HitStatus.hitObject:
					// there is no text here so define it before
					if( hitStatusData1 != 0 )
					{
						SymbolData sd;
						sd = MyGlobals.g_SymbolData[hitStatusData1];
						m_myToolTip.SetToolTip(this, sd.m_strObjName);
					}
					break; // end of case hitObject

				case HitStatus.hitFloor:
					Level objLevel = (Level)m_Data.m_objLevels.m_LevelList[hitStatusData1];
					
					m_myToolTip.SetToolTip(this, ResString.strGeschoss + objLevel.m_objLevelData.m_strLevelLabel +
						"\n" + objLevel.m_objLevelData.m_dFloorHeight.ToString(ResString.strHoehe, MyGlobals.g_CultureInfo));
					break; // end of case hitFloor

				case HitStatus.hitFloorUp:
					m_myToolTip.RemoveAll();
					break; // end of case hitFloorUp

				case HitStatus.hitFloorDown:
					m_myToolTip.RemoveAll();
					break; // end of case hitFloorDown

				case HitStatus.hitWall:
					//text like "Wand"
					m_myToolTip.SetToolTip(this, ResString.strWand);
					break; // end of case hitWall

				case HitStatus.hitWallUp:
					m_myToolTip.SetToolTip(this, ResString.ZMB_Wall_UP);
					break; // end of case hitWallUp

				case HitStatus.hitWallDown:
					m_myToolTip.SetToolTip(this, ResString.ZMB_Wall_DOWN);
					break; // end of case hitWallDown

				case HitStatus.hitStrand:
					m_myToolTip.SetToolTip(this, hndlrFloor.FloorData.m_strRoomTextLeft + " | " + hndlrFloor.FloorData.m_strRoomTextRight );
					break; // end of case hitStrand

				case HitStatus.hitTextLeft:
					m_myToolTip.SetToolTip(this, ResString.ZMB_Text_LEFT);
					break; // end of case hitTextLeft

				case HitStatus.hitTextRight:
					m_myToolTip.SetToolTip(this, ResString.ZMB_Text_RIGHT);
					break; // end of case hitTextRight
				
				case HitStatus.hitLabelUp:
					// there is no text here so define it before
					if( hitStatusData2 > 0 )
					{
						Handler_Strand objStrand = (Handler_Strand)m_VisibleStrandList[hitStatusData2 -1 ];
						string strTmp = objStrand.m_objCable.m_objCableData.m_strCableLabel;
						strTmp = string.Format("{0}\n{1}", strTmp, ResString.strDoubleClick7);
						m_myToolTip.SetToolTip(this, strTmp);
					}
					break; // end of case hitLabelUp
				
				case HitStatus.hitLabelDown:
					// there is no text here so define it before
					if( hitStatusData2 > 0 )
					{
						Handler_Strand objStrand = (Handler_Strand)m_VisibleStrandList[hitStatusData2 -1 ];
						string strTmp = "";
						switch( objStrand.StrectchMode )
						{
							case StrectchMode.StretchText:
								strTmp += ResString.strDoubleClick4;
								break;
							case StrectchMode.StretchMin:
								strTmp = objStrand.m_objCable.m_objCableData.m_strCableLabel;
								strTmp += "\n";
								strTmp += ResString.strDoubleClick5;
								break;
							case StrectchMode.StretchNormal:
								strTmp += ResString.strDoubleClick3;
								break;
						}
						m_myToolTip.SetToolTip(this, strTmp);
					}
					break; // end of case hitLabelDown

				default:
					m_myToolTip.RemoveAll();
					break;

			} // end of switch (status)

			// Start Drag when left button is down
			if( e.Button == MouseButtons.Left )
			{				
				m_myToolTip.RemoveAll();
				// do a dragndrop
				DoDrag(goDragDest);
			} // end of if( e.Button == MouseButtons.Left )
		
		}// end of Ctr_StrandCollection_MouseMove

		private void Ctr_StrandCollection_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// get mousepoint, transform, get item under mouseposition
			Point ptClient = this.PointToClient( new Point(e.X, e.Y) );
			HitStatus hitStatus = HitStatus.hitNone;
			int		hitStatusData1 = 0;
			int		hitStatusData2 = 0;
			Handler_Floor		hndlrFloor = null;
	
			GraphicObject_Base goDragDest = GetGoFromMousePosition(ptClient.X, ptClient.Y, out hitStatus, out hitStatusData1, out hitStatusData2, out hndlrFloor);
			if( goDragDest != null )
			{
				GraphicObject_Base goDragSource;
				// Get Source
				if( e.Data.GetDataPresent(typeof(GraphicObject_Object)) )
					goDragSource = (GraphicObject_Base)e.Data.GetData(typeof(GraphicObject_Object));
				else if( e.Data.GetDataPresent(typeof(GraphicObject_Knot_User)) )
					goDragSource = (GraphicObject_Base)e.Data.GetData(typeof(GraphicObject_Knot_User));
				else if( e.Data.GetDataPresent(typeof(GraphicObject_Angle_User)) )
					goDragSource = (GraphicObject_Base)e.Data.GetData(typeof(GraphicObject_Angle_User));
				else if( e.Data.GetDataPresent(typeof(GraphicObject_Start)) )
					goDragSource = (GraphicObject_Base)e.Data.GetData(typeof(GraphicObject_Start));
				else 
					return;
				
				if( ! goDragDest.AllowDrop(goDragSource) )
				{
					return;
				}
				// do drop
				// ask the registered form for more details
				if( goDragSource != goDragDest )
				{
					m_goMouseOnOld = null;
					m_dragDropHandler.OnReceiveDrop(goDragSource, goDragDest);
					m_goMouseOnOld = null;
				}
			} // end of if( goDragDest != null )
			else // test Dest Drop for copyStrand / copyFloor
			{
				// query data format. IDataObject.GetDataPresent: checks to see whether the data
				// is in the specified format or can be converted to a specified format.
				if( e.Data.GetDataPresent(typeof(DDCopyObject)) )
				{
					DDCopyObject ddco= (DDCopyObject)e.Data.GetData(typeof(DDCopyObject));

					if( ddco.CopyType == CopyType.copyFloor )
					{
						if( hitStatus == HitStatus.hitFloor )
						{
							if(hitStatusData1 != ddco.m_FloorNr)
							{
								int nFloorCount = m_Data.m_objLevels.m_LevelList.Count;
								Handler_Strand objSH=null;
								foreach( Handler_Strand strTmp in m_Data.m_StrandList)
								{
									objSH = strTmp;
									strTmp.copyFullFloor(ddco.m_FloorNr, hitStatusData1);
								} // end of foreach
								// refresh
								if( objSH != null)
									objSH.updateCopy();
							} // end of if hitStatusOk
						} // end of hitstatus==hitFloor
					} // end of if copyType==copyFloor
					else if( ddco.CopyType == CopyType.copyStrand )
					{
						if( hitStatus == HitStatus.hitLabelUp )
						{
							if( hitStatusData2 > 0 )
							{
								if( hitStatusData2 != ddco.m_CableNr )
								{
									Handler_Strand objStrand;
									objStrand = (Handler_Strand)m_VisibleStrandList[hitStatusData2 -1 ];
									Handler_Strand objStrandSource;
									objStrandSource = (Handler_Strand)m_VisibleStrandList[ddco.m_CableNr -1 ];

									objStrandSource.copyFullStrand(objStrand);
								} // end of hitstrand != sourceStrand
							} // end of if hitStatusData2 > 0
						} // end of if hitStatus == hitLabelUp
					} // end of if( ddco.CopyType == CopyType.copyStrand )
				} // end of if( e.Data.GetDataPresent(DDCopyObject) )
			}
		} // end of Ctr_StrandCollection_DragDrop


		private void CalculateScrollBar()
		{
			if( m_Data != null )
			{
				// reinit for valid calculation
				m_nStrandCollectionRasterCountX = 0;
				m_nStrandCollectionRasterCountY = 0;

				int nXLimitTop = toolStrip1.Height;
				int nYLimitTop = toolStrip1.Height+m_nLabelHeight+m_nRectHeightDistance;

				// init some helpers
				int nStep = m_nFloorLabelWidth + m_nRectWidthDistance;
				
				// init offset of rastergrid
				int nOffsetX = hScrollBar1.Value * m_nRectAndDistWidth;
				int nOffsetY = vScrollBar1.Value * m_nRectAndDistHeight;


				// first we need the strand offsets
				int xNull=nStep-nOffsetX;
				int yNull=nXLimitTop-nOffsetY;
				int xMin = nStep;
				int xMax = this.Width;
				int yMin = nYLimitTop;
				int yMax = (this.Height-toolStrip1.Height)/m_nRectAndDistHeight;
				yMax = (yMax-1)*m_nRectAndDistHeight+toolStrip1.Height;

				m_VisibleWallList.Clear();

				int nFloorCount = m_Data.m_objLevels.m_LevelList.Count;
				
				// Calculate Visible Floors
				m_Data.m_objLevels.setDrawLimits(xMin, xMax, yMin, yMax, vScrollBar1.Value);

				Wall objWall = new Wall(xNull, yNull);
				objWall.setDrawLimits(xMin, xMax, yMin, yMax, nFloorCount);

				// is this Wall in visible area?
				if( objWall.isVisible() )
				{
					// yes, add it to list
					m_VisibleWallList.Add(objWall);
				} // end of if( objWall.isVisible() )


				// include Wall
				nStep += Wall.m_nWallWidth + m_nRectWidthDistance;

				m_VisibleStrandList.Clear();

				foreach (Handler_Strand objStrand in m_Data.m_StrandList)
				{
					m_nStrandCollectionRasterCountX += objStrand.GetStrandCollectionRasterCountX();

					// offset to whole strand
					objStrand.m_Data.m_nWidthOffSet = nStep-nOffsetX;
					objStrand.m_Data.m_nHeightOffSet = nXLimitTop-nOffsetY;

					objStrand.setDrawLimits(xMin, xMax, yMin, yMax, nFloorCount, vScrollBar1.Value);

					// include width of new strand
					nStep += objStrand.GetMaxWidth();

					// include Wall
					objWall = new Wall(nStep-nOffsetX, nXLimitTop-nOffsetY);
					objWall.setDrawLimits(xMin, xMax, yMin, yMax, nFloorCount);

					// is this Wall in visible area?
					if( objWall.isVisible() )
					{
						// yes, add it to list
						m_VisibleWallList.Add(objWall);
					} // end of if( objWall.isVisible() )

					// include Wall After Strand
					nStep += Wall.m_nWallWidth + m_nRectWidthDistance;
					
					if( objStrand.IsVisible() )
					{
						m_VisibleStrandList.Add(objStrand);
					} // end of if( objStrand.isVisible() )

				} // end of foreach (Handler_Strand objStrand in m_Data.m_StrandList)


				// init thumblabel
				if( m_VisibleStrandList.Count > 0 )
				{
					Handler_Strand h1stStrand;
					Handler_Strand hLastStrand;
					h1stStrand = (Handler_Strand)m_VisibleStrandList[0];
					hLastStrand = (Handler_Strand)m_VisibleStrandList[m_VisibleStrandList.Count-1];
					
					toolStripLabel1.Text = h1stStrand.m_objCable.m_objCableData.m_strCableLabel + ResString.strTo + hLastStrand.m_objCable.m_objCableData.m_strCableLabel; 
				} // end of if( m_VisibleStrandList.Count )

				
				// Finale
				// here we calculate left offset
				m_nStrandCollectionRasterCountX++;
				m_nStrandCollectionRasterCountY = nFloorCount + 1;
				m_nScreenRasterCountX = (this.Width - m_nFloorLabelWidth - vScrollBar1.Width)/m_nRectAndDistWidth + 1;
				m_nScreenRasterCountY = (this.Height - toolStrip1.Height)/m_nRectAndDistHeight + 1;

				// correcture of ScrollBar1
				hScrollBar1.Minimum = 0;
				int t = m_nStrandCollectionRasterCountX - m_nScreenRasterCountX + 2; 
				if( t > 0 )

					hScrollBar1.Maximum = t;
				else
					hScrollBar1.Maximum = 0;

				vScrollBar1.Minimum = 0;
				t = m_nStrandCollectionRasterCountY - m_nScreenRasterCountY + 2; 
				if( t > 0 )

					vScrollBar1.Maximum = t;
				else
					vScrollBar1.Maximum = 0;

			} // end of if( m_Data != null )
		} // end of CalculateScrollBar


		private void hScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			RemoveMarker();
			int i = hScrollBar1.Value;
			// calculate for recomended screen display
			CalculateScrollBar();
			Refresh();
		} // end of hScrollBar1_Scroll

		private void vScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			RemoveMarker();
			int i = vScrollBar1.Value;
			// calculate for recomended screen display
			CalculateScrollBar();
			Refresh();
		} // end of vScrollBar1_Scroll

		private void Ctr_StrandCollection_SizeChanged(object sender, System.EventArgs e)
		{
			// calculate for recomended screen display
			CalculateScrollBar();
			Refresh();
		}

		private void RemoveMarker()
		{
			if( m_goMouseOnOld != null )
			{
				m_goMouseOnOld.Selected = false;
				Graphics gr = CreateGraphics();
				gr.DrawImage(MyGlobals.g_Bitmap[m_goMouseOnOld.GetImageIndex()], m_goMouseOnOld.GetStrandLocation());
				gr.Dispose();
			}
		} // end of RemoveMarker

		private void HELPERCROSS(int x, int y, Pen objPen)
		{
			Graphics gr = CreateGraphics();
			// Cross
			gr.DrawLine(objPen, x,y, x, y+10);
			gr.DrawLine(objPen, x,y, x+10, y);
			gr.Dispose();
		} // end of helperCross

		private void TSBtnStretchNormal_Click(object sender, System.EventArgs e)
		{
			foreach(Handler_Strand hs in m_Data.m_StrandList)
			{
				hs.StrectchMode = StrectchMode.StretchNormal;
			}
			CalculateScrollBar();
			Refresh();
		} // end of TSBtnStretchNormal_Click

		private void TSBtnStretchMin_Click(object sender, System.EventArgs e)
		{
			foreach(Handler_Strand hs in m_Data.m_StrandList)
			{
				hs.StrectchMode = StrectchMode.StretchMin;
			}
			CalculateScrollBar();
			Refresh();
		} // end of TSBtnStretchMin_Click

		private void TSBtnStretchText_Click(object sender, System.EventArgs e)
		{
			foreach(Handler_Strand hs in m_Data.m_StrandList)
			{
				hs.StrectchMode = StrectchMode.StretchText;
			}
			CalculateScrollBar();
			Refresh();
		} // end of TSBtnStretchText_Click

		private void Ctr_StrandCollection_DoubleClick(object sender, System.EventArgs e)
		{
			MouseClickHandler(MouseEvents.ME_LeftDoubleClick);
		}

		private void Ctr_StrandCollection_Click(object sender, System.EventArgs e)
		{
			MouseClickHandler(((MouseEventArgs)e).Button == MouseButtons.Right ? MouseEvents.ME_RightClick : MouseEvents.ME_LeftClick);
		}

	
		private void MouseClickHandler(MouseEvents me)
		{
			Point ptMouse = this.PointToClient(Cursor.Position);
			HitStatus hitStatus = HitStatus.hitNone;
			int		hitStatusData1 = 0;
			int		hitStatusData2 = 0;
			Handler_Floor		hndlrFloor = null;

			GetGoFromMousePosition(ptMouse.X, ptMouse.Y, out hitStatus, out hitStatusData1, out hitStatusData2, out hndlrFloor);

			if( hitStatus == HitStatus.hitLabelUp || hitStatus == HitStatus.hitLabelDown )
			{
				// set cables or define new cables
				if( hitStatusData2 > 0 )
				{
					Handler_Strand objStrand;
					objStrand = (Handler_Strand)m_VisibleStrandList[hitStatusData2 -1 ];

					switch (me)
					{
						case MouseEvents.ME_LeftDoubleClick:
							if( hitStatus == HitStatus.hitLabelUp )
							{
								if( objStrand.StrectchMode == StrectchMode.StretchNormal )
									objStrand.StrectchMode = StrectchMode.StretchText;
								else 
									if( objStrand.StrectchMode == StrectchMode.StretchText )
										objStrand.StrectchMode = StrectchMode.StretchNormal;
								else
									if( objStrand.StrectchMode == StrectchMode.StretchMin )
									objStrand.StrectchMode = StrectchMode.StretchNormal;
							}
							else if( hitStatus == HitStatus.hitLabelDown )
							{
								if( objStrand.StrectchMode == StrectchMode.StretchNormal )
									objStrand.StrectchMode = StrectchMode.StretchText;
								else 
									if( objStrand.StrectchMode == StrectchMode.StretchText )
									objStrand.StrectchMode = StrectchMode.StretchMin;
								else
									if( objStrand.StrectchMode == StrectchMode.StretchMin )
									objStrand.StrectchMode = StrectchMode.StretchNormal;
							}
							CalculateScrollBar();
							Refresh();
							break;
						case MouseEvents.ME_RightClick:
							if( hitStatus == HitStatus.hitLabelUp )
							{
								DlgChangeStrand objDlgAdd = new DlgChangeStrand(objStrand.m_objCable.m_objCableData.m_strCableLabel);

								if( objDlgAdd.ShowDialog(this) == DialogResult.OK )
								{
									objStrand.m_objCable.m_objCableData.m_strCableLabel = objDlgAdd.StrandName;
									CalculateScrollBar();
									Refresh();
								} // end of if( objDlgAdd.ShowDialog(this) )
							} // end of if( hitStatus == HitStatus.hitLabelUp )
							break;
					} // end of switch for mouse events	

				return;		
				} // end of if( hitStatusData2 )
			} // end of if( hitStatus == HitStatus.hitLabelUp )
			
			// change Floortext
			if( me == MouseEvents.ME_RightClick )
			{
				if( hitStatus == HitStatus.hitTextLeft )
				{
					// open DialogBox
					DlgChangeFloorText objDlgAdd = new DlgChangeFloorText(hndlrFloor.FloorData.m_strRoomTextLeft);
					
					if( objDlgAdd.ShowDialog(this) == DialogResult.OK )
					{
						hndlrFloor.FloorData.m_strRoomTextLeft = objDlgAdd.getNewText();
						CalculateScrollBar();
						Refresh();
					} // end of if( objDlgAdd.ShowDialog(this) )
				} // end of hitTextLeft
				else if( hitStatus == HitStatus.hitTextRight )
				{
					// open DialogBox
					DlgChangeFloorText objDlgAdd = new DlgChangeFloorText(hndlrFloor.FloorData.m_strRoomTextRight);
					
					if( objDlgAdd.ShowDialog(this) == DialogResult.OK )
					{
						hndlrFloor.FloorData.m_strRoomTextRight = objDlgAdd.getNewText();
						CalculateScrollBar();
						Refresh();
					} // end of if( objDlgAdd.ShowDialog(this) )
				} // end of else if( hitStatus == HitStatus.hitTextRight )
			} // if( me == MouseEvents.ME_RightClick )
		} // end of MouseClickHandler

		private void tsBtnDelete_Click(object sender, System.EventArgs e)
		{
			m_dragDropHandler.OnReceiveCommand(Command.cmdDelete_Floor_Strand, 0, 0);
		} // end of tsBtnDelete_Click

		private void tsBtnInsert_Click(object sender, System.EventArgs e)
		{
			m_dragDropHandler.OnReceiveCommand(Command.cmdInsert_Floor_Strand, 0, 0);
		} // end of tsBtnInsert_Click
	} // end of in Ctr_StrandCollection
} // end of namespace Talrovel.Schemagenerator
