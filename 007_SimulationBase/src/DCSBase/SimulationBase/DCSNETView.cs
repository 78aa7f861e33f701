/*
 * Draws a boiler's flow paths as a bar chart with a grid of valves beneath it, followed by a pump
 * row and a boiler row, and lets the user pick any of these objects with the mouse. DataBind
 * rebuilds three derived structures from the Boiler in a fixed order: the ordered flow-path list
 * (ScanSection), the valve grid indexed by column and hierarchy row, and the hit-test rectangles
 * (CreateAreaList), which depend on both. PaintDiagramm and CreateAreaList compute the same layout
 * in unscaled pixels, so a change to one must be mirrored in the other. Drawing runs under a
 * ScaleTransform of fscale, and GetObjectAt divides mouse coordinates by the same factor; GetSize
 * sets that factor. Selection is kept in selectedObject plus one typed field per kind, and the
 * property setters keep them in step and raise SelectObject.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Talrovel.SimulationBase.Symbols;
using Talrovel.SimulationBase.Properties;

namespace Talrovel.SimulationBase
{
	public class DCSNETView : System.Windows.Forms.Control
	{
		/// <summary>
		/// Width of one flow-path column and height of one valve, pump or boiler row, in unscaled
		/// pixels; painting and hit-testing both multiply column and row indices by it.
		/// </summary>
		private const int bardistance=30;
		private bool showSelection=true;
		private int scalePercent=100;
		private Color selectedColor=Color.Green;
		private Color chartColor=Color.WhiteSmoke;
		private Color borderColor=Color.Black;
		private Color cellBackgroundColor=Color.Silver;
		private Color cellStartColor=Color.White;
		private Color cellEndColor=Color.Silver;
		private Color barColor1=Color.Firebrick;
		private Color barColor2=Color.SteelBlue;
		private Color headerColor=Color.Beige;
			
		/// <summary>
		/// Raised through OnSelectObject whenever SelectedObject changes and at the end of every
		/// DataBind, carrying the current selection, which may be null.
		/// </summary>
		public event SelectObject SelectObject;


		internal void OnSelectObject(object selectedObject)
		{
			if (SelectObject!=null)
			{
				SelectObject(this, new SelectObjectEventArgs(selectedObject));
			}
		}


		public bool ShowSelection
		{
			get{return showSelection;}
			set{showSelection=value;}
		}

		/// <summary>
		/// selectedObject is the single object drawn with the dotted outline; each typed field
		/// keeps the last object of its kind and gets the translucent fill, so a pump and a valve
		/// can both look highlighted while only one is outlined.
		/// </summary>
		Boiler boiler;
		object selectedObject = null;
		Pump selectedPump=null;
		BaseValve selectedValve=null;
		Flowpath selectedFlowpath=null;
		private DCSBarType barType=DCSBarType.Volume;

		private bool showValveSectionNumber=false;
		/// <summary>
		/// Flow paths in display order, one per chart column; several flow paths can share a pump
		/// or a valve.
		/// </summary>
		private FlowPathList FlowpathList = new FlowPathList();
		/// <summary>
		/// Hit-test rectangles in unscaled coordinates; GetObjectAt returns the first match, so the
		/// order in which CreateAreaList adds them decides who wins on shared edges.
		/// </summary>
		private ObjectAreaList AreaList = new ObjectAreaList();
		/// <summary>
		/// Indexed [column, row], where column is a FlowpathList index and row is a valve's
		/// Hierarchy minus one; a valve shared by neighbouring flow paths fills several columns of
		/// one row. Null without a boiler or while valves are disabled.
		/// </summary>
		BaseValve[,] ValveArray;


		/// <summary>
		/// Zoom factor written by GetSize; PaintDiagramm scales by it and GetObjectAt divides by
		/// it.
		/// </summary>
		float fscale = 1F;
		internal System.Windows.Forms.ImageList imageList;
		System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Previous mouse position, compared in OnMouseMove so the tooltip is not reset needlessly.
		/// </summary>
		System.Drawing.Point LastPos = new Point(0,0);
		System.Windows.Forms.ToolTip toolTip;
		/// <summary>
		/// Splitter button hit by the last mouse-down, or null; OnDoubleClick checks it.
		/// </summary>
		DCSFlowSplitterButton ActiveButton;
		System.Windows.Forms.ImageList ilSymbols;

		public DCSNETView()
		{
			InitializeComponent();
			// With these three styles all drawing happens in OnPaint into a back buffer, which
			// avoids flicker from the many overlapping fills.
			SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
			SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
		}


		/// <summary>
		/// Fragt die Daten aus der angegebenen Datenquelle ab
		/// </summary>
		public void DataBind()
		{
			// The order is required: CreateValveArray sizes its first dimension from
			// FlowpathList.Count, CreateAreaList reads both structures, and RefreshSize uses the
			// valve row count.
			CreateFlowpathList();
			CreateValveArray();
			CreateAreaList();
			RefreshSize();
			if (boiler!=null)
			{
				// A pump that is still part of the boiler stays selected; otherwise the first pump
				// is taken. Writing the field directly raises no event.
				if (boiler.Pumps.Count>0 && boiler.Pumps.IndexOf(selectedPump)==-1)
				{
					selectedPump = boiler.Pumps[0];
				}			
				if (FlowpathList.Count>0 && FlowpathList.IndexOf(selectedFlowpath)==-1)
				{
					// Goes through the property so the first valve of this flow path is also
					// chosen and SelectedObject is updated.
					this.SelectedFlowpath = FlowpathList[0];
				}
				if (ValveArray!=null)
				{
					// First pass only asks whether the previously selected valve still occurs
					// anywhere in the rebuilt grid.
					bool found=false;
					if (selectedValve!=null)
					{
						for (int j=0; j<ValveArray.GetLength(0); j++)
						{
							for (int i = 0; i < ValveArray.GetLength(1); i++)
							{
								if (ValveArray[j,i]==selectedValve)
								{
									found = true;
								}
							}
						}
					}
					if (! found)
					{
						selectedValve=null;
						// Second pass walks column by column and takes the first non-null cell;
						// the inner break leaves only the row loop, so the outer check stops the
						// column loop. Example: column 0 empty and column 1 holding valve V in row
						// 2 selects V.
						for (int j=0; j<ValveArray.GetLength(0); j++)
						{
							if (this.SelectedValve!=null)
							{
								break;
							}
							for (int i = 0; i < ValveArray.GetLength(1); i++)
							{
								if (ValveArray[j,i]!=null)
								{
									this.SelectedValve=ValveArray[j,i];
									break;
								}
							}
						}
					}
				}
				else
				{
					// A null grid means valves are disabled, so no valve can be selected.
					selectedValve=null;
				}
			}
			else
			{
				// Without a boiler every selection is cleared before listeners are told, with
				// null.
				selectedObject = null;
				selectedPump = null;
				selectedValve = null;
				selectedFlowpath = null;
			}
			// Raised even when nothing changed, so listeners can refresh after a rebind.
			OnSelectObject(selectedObject);
			Invalidate();
		}


		/// <summary>
		/// Gibt die derzeit angezeigte Kesselklasse an
		/// </summary>
		[Browsable(false)]
		public Boiler Boiler
		{
			get
			{
				return boiler;
			}
			set
			{
				// Only a different boiler triggers a rebind; assigning the current one again still
				// makes it the selected object.
				if (boiler != value)
				{
					boiler=value;
					DataBind();
				}
				SelectedObject = value;
			}
		}


		/// <summary>
		/// Gibt das derzeit gewaehlte Objekt an
		/// </summary>
		[Browsable(false)]
		public object SelectedObject
		{
			get{return selectedObject;}
			set
			{
				// Reference comparison: selecting the object that is already selected neither
				// repaints nor raises SelectObject.
				if (selectedObject != value)
				{
					selectedObject = value;
					// Exact type checks, not "is": subclasses are not written to the typed fields,
					// and only Valve and ThermValve update selectedValve, not other BaseValve
					// types.
					if (selectedObject != null && selectedObject.GetType()==typeof(Boiler))
					{
						boiler = (Boiler)selectedObject;
					}
					if (selectedObject != null && selectedObject.GetType()==typeof(Pump))
					{
						selectedPump = (Pump)selectedObject;
					}
					if (selectedObject != null && (selectedObject.GetType()==typeof(Valve) || selectedObject.GetType()==typeof(ThermValve)))
					{
						selectedValve = (BaseValve)selectedObject;
					}
					if (selectedObject != null && selectedObject.GetType()==typeof(Flowpath))
					{
						selectedFlowpath = (Flowpath)selectedObject;
					}
					// Repaints before notifying listeners.
					this.Invalidate();
					OnSelectObject(selectedObject);
				}
			}
		}


		/// <summary>
		/// Gibt die derzeit gewaehlte Pumpe an
		/// </summary>
		[Browsable(false)]
		public Pump SelectedPump
		{
			get{return selectedPump;}
			set
			{
				if (selectedPump != value)
				{
					selectedPump = value;
				}
				// Always forwarded, so assigning a pump also makes it the outlined object; null
				// clears both.
				SelectedObject = value;
			}
		}


		/// <summary>
		/// Gibt das derzeit gewaehlte Ventil an
		/// </summary>
		[Browsable(false)]
		public BaseValve SelectedValve
		{
			get{return selectedValve;}
			set
			{
				if (selectedValve != value)
				{
					selectedValve = value;
				}
				// Same pattern as SelectedPump: the valve becomes the outlined object as well.
				SelectedObject = value;
			}
		}


		/// <summary>
		/// Gibt den derzeit gewaehlten Flowpath an
		/// </summary>
		[Browsable(false)]
		public Flowpath SelectedFlowpath
		{
			get{return selectedFlowpath;}
			set
			{
				if (selectedFlowpath != value)
				{
					// Choosing a new flow path also moves the valve selection to the first section
					// that has valves, preferring a thermal valve of that section over a normal
					// one; with no valves anywhere, the previous valve stays selected.
					selectedFlowpath = value;
					if (selectedFlowpath!=null)
					{
						BaseValve firstvalve = null;
						foreach (Section section in selectedFlowpath.Sections)
						{
							if (section.ThermValves.Count>0)
							{
								firstvalve = section.ThermValves[0];
								break;
							}
							else if (section.Valves.Count>0)
							{
								firstvalve = section.Valves[0];
								break;
							}
						}
						if (firstvalve!=null)
						{
							selectedValve = firstvalve;
						}
					}
				}
				// Forwarded even when the flow path did not change, so it becomes the outlined
				// object again.
				SelectedObject = value;
			}
		}


		[Category("Appearance")]
		public int ScalePercent
		{
			get
			{
				return scalePercent;
			}
			// A value above zero means a fixed zoom in percent; zero or less means fit into Parent
			// (see GetSize). The value is not checked.
			set
			{
				scalePercent = value;
				RefreshSize();
				Invalidate();
			}
		}

		[Category("Appearance")]
		public DCSBarType BarType
		{
			get
			{
				return barType;
			}
			set
			{
				barType = value;
				Invalidate();
			}
		}

		[Category("Appearance")]
		public bool ShowValveSectionNumber
		{
			get{return showValveSectionNumber;}
			set
			{
				showValveSectionNumber = value;
				Invalidate();
			}
		}

		[Category("Appearance")]
		public bool ShowHints
		{
			// Reads and writes toolTip.Active, which InitializeComponent starts as false, so hints
			// are off until enabled.
			get{return toolTip.Active;}
			set{toolTip.Active = value;}
		}

		[Category("Appearance")]
		public Color SelectedColor
		{
			get{return selectedColor;}
			set
			{
				selectedColor = value;
				Invalidate();
			}
		}

		[Category("Appearance")]
		public Color ChartColor
		{
			get{return chartColor;}
			set
			{
				chartColor = value;
				Invalidate();
			}
		}

		[Category("Appearance")]
		public Color BorderColor
		{
			get{return borderColor;}
			set
			{
				borderColor = value;
				Invalidate();
			}
		}

		[Category("Appearance")]
		public Color CellBackgroundColor
		{
			get{return cellBackgroundColor;}
			set
			{
				cellBackgroundColor = value;
				Invalidate();
			}
		}

		[Category("Appearance")]
		public Color CellStartColor
		{
			get{return cellStartColor;}
			set
			{
				cellStartColor = value;
				Invalidate();
			}
		}

		[Category("Appearance")]
		public Color CellEndColor
		{
			get{return cellEndColor;}
			set
			{
				cellEndColor = value;
				Invalidate();
			}
		}

		[Category("Appearance")]
		public Color BarColor1
		{
			get{return barColor1;}
			set
			{
				barColor1 = value;
				Invalidate();
			}
		}

		[Category("Appearance")]
		public Color BarColor2
		{
			get{return barColor2;}
			set
			{
				barColor2 = value;
				Invalidate();
			}
		}

		[Category("Appearance")]
		public Color HeaderColor
		{
			get{return headerColor;}
			set
			{
				headerColor = value;
				Invalidate();
			}
		}




		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint (pe);
			PaintDiagramm(pe.Graphics);
		}

		/// <summary>
		/// Draws in unscaled pixels: the chart at (125,35), 30 px per flow path wide and 250 px
		/// high, with a 120 px header column to its left; below come a 15 px ID row, the valve
		/// rows, the pump row and the boiler row, and splitter buttons sit in a strip above the
		/// chart.
		/// </summary>
		public void PaintDiagramm(Graphics g)
		{
				// Nothing is drawn without a boiler or without flow paths, leaving just the
				// control background.
				if (boiler==null || boiler.Flowpathes.Count == 0)
				{
					return;
				}

				// DisableValves is checked on every paint, so toggling it takes effect without
				// DataBind; when valves come back, grid, hit areas and size are rebuilt here.
				if (boiler.DCSData.DisableValves)
				{
				    ValveArray=null;
				}
				else if (ValveArray==null)
				{
                    CreateValveArray();
                    CreateAreaList();
                    RefreshSize();
				}

				// Everything after this uses unscaled coordinates, multiplied by fscale on output.
				g.ScaleTransform(fscale,fscale);

				// The width counts boiler.Flowpathes, while the columns come from FlowpathList;
				// CreateAreaList builds the same rectangle.
				Rectangle rect = new Rectangle(125,35,bardistance*boiler.Flowpathes.Count,250);
				Pen borderPen = new Pen(borderColor);
				Brush fontBrush = new SolidBrush(this.ForeColor);
				Brush cellBackgroundBrush = new SolidBrush(cellBackgroundColor);
				g.FillRectangle(new SolidBrush(chartColor),rect);

				Bitmap bmpDCSbg = Talrovel.SimulationBase.Properties.Resources.Telviro;
				bmpDCSbg.MakeTransparent(Color.White);
				// The watermark is only ever shrunk, to fit with a 100 px margin, using the
				// smaller of the two ratios. Example: chart 300 wide and image 250 wide gives
				// 300/350 ≈ 0.857; if the height fits, the image is drawn at 0.857 of its size,
				// centred.
				double Faktor=1;
				double Faktor2=1;
				double Faktor3=1;
				int distance=230;
				// Alpha of the wash drawn over the watermark: 230 nearly hides it, 100 while the
				// simulation runs lets more of it show.
				if (Boiler.DCSData.SimulationRunning)
				{
					distance=100;
				}
				if (rect.Width < (bmpDCSbg.Width+100))
				{
					Faktor=(double)rect.Width/(bmpDCSbg.Width+100);
				}
				if (rect.Height < (bmpDCSbg.Height+100))
				{
					Faktor2=(double)rect.Height/(bmpDCSbg.Height+100);
				}
				Faktor3=Math.Min(Faktor,Faktor2);
				Rectangle r=new Rectangle((int)(rect.Width/2-bmpDCSbg.Width*Faktor3/2)+rect.Left,
					(int)(rect.Height/2-bmpDCSbg.Height*Faktor3/2)+rect.Top,
					(int)(bmpDCSbg.Width*Faktor3),(int)(bmpDCSbg.Height*Faktor3));
				g.DrawImage(bmpDCSbg, r);

				System.Drawing.Brush rBrush = new SolidBrush(Color.FromArgb(distance,chartColor));
				g.FillRectangle(rBrush,rect);
				g.DrawRectangle(borderPen, rect);

				Brush headerBrush = new SolidBrush(headerColor);
				Rectangle fillrect = new Rectangle(rect.Left-120, rect.Top, 120, rect.Height);
				g.FillRectangle(headerBrush, fillrect);
				g.DrawRectangle(borderPen, fillrect);

				// Bar types other than Volume and Pressure leave this label empty.
				string beschriftung = string.Empty;
				switch (barType)
				{
					case DCSBarType.Volume:
						beschriftung = Talrovel.SimulationBase.Properties.Resources.DCSNETView_Volume;
						break;
					case DCSBarType.Pressure:
						beschriftung = Talrovel.SimulationBase.Properties.Resources.DCSNETView_Pressure;
						break;
				}
				SizeF boxSize = g.MeasureString(beschriftung, this.Font);
				// The transform is saved, rotated 270° for vertical text and restored; in the
				// rotated frame x points up with a negative sign, so -(centre + half text width)
				// centres the label along the header and fillrect.Left+10 becomes the horizontal
				// offset.
				Matrix mFormat = g.Transform;
				g.RotateTransform(270f);
				g.DrawString(beschriftung, this.Font, fontBrush,
				             -(fillrect.Top+1 + fillrect.Height / 2 + boxSize.Width / 2),
				             fillrect.Left+10);
				g.Transform = mFormat;

				// Each header cell starts at the previous Bottom, matching the data rows: ID row,
				// valve rows, pump row, boiler row.
				fillrect = new Rectangle(fillrect.Left, fillrect.Bottom, fillrect.Width, 15);
				g.FillRectangle(headerBrush, fillrect);
				g.DrawRectangle(borderPen, fillrect);
				beschriftung = Talrovel.SimulationBase.Properties.Resources.DCSNETView_Flowpathes;
				boxSize = g.MeasureString(beschriftung, this.Font);
				g.DrawString(beschriftung, this.Font, fontBrush,
				             fillrect.Left + 5,
						fillrect.Top + 1 + fillrect.Height / 2 - boxSize.Height / 2);

				// A valve header is drawn only when the grid has at least one row.
				if (ValveArray!=null && ValveArray.GetLength(1)>0)
				{
					fillrect = new Rectangle(fillrect.Left, fillrect.Bottom, fillrect.Width, ValveArray.GetLength(1)*bardistance);
					g.FillRectangle(headerBrush, fillrect);
					g.DrawRectangle(borderPen, fillrect);
					beschriftung = Talrovel.SimulationBase.Properties.Resources.DCSNETView_Valves;
					boxSize = g.MeasureString(beschriftung, this.Font);
					g.DrawString(beschriftung, this.Font, fontBrush,
					             fillrect.Left + 5,
						fillrect.Top + 1 + fillrect.Height / 2 - boxSize.Height / 2);
				}

				fillrect = new Rectangle(fillrect.Left, fillrect.Bottom, fillrect.Width, bardistance);
				g.FillRectangle(headerBrush, fillrect);
				g.DrawRectangle(borderPen, fillrect);
				beschriftung = Talrovel.SimulationBase.Properties.Resources.DCSNETView_Pumps;
				boxSize = g.MeasureString(beschriftung, this.Font);
				g.DrawString(beschriftung, this.Font, fontBrush,
				             fillrect.Left + 5,
						fillrect.Top + 1 + fillrect.Height / 2 - boxSize.Height / 2);

				fillrect = new Rectangle(fillrect.Left, fillrect.Bottom, fillrect.Width, bardistance);
				g.FillRectangle(headerBrush, fillrect);
				g.DrawRectangle(borderPen, fillrect);
				beschriftung = Talrovel.SimulationBase.Properties.Resources.DCSNETView_Boiler;
				boxSize = g.MeasureString(beschriftung, this.Font);
				g.DrawString(beschriftung, this.Font, fontBrush,
				             fillrect.Left + 5,
						fillrect.Top + 1 + fillrect.Height / 2 - boxSize.Height / 2);

				// Disinfect mode is shown by an icon near the top of the header column.
				if (boiler.DCSData.Mode == DCSDataMode.Disinfect)
				{
					Bitmap dis = Talrovel.SimulationBase.Properties.Resources.disinfect;
					dis.MakeTransparent();
					g.DrawImage(dis, rect.Left-115, rect.Top+5);
				}


				// Grenzen der Darstellungsfaktoren bestimmen
				double maxVolume = 0;
				// Largest volume and pressure drop over all listed flow paths, used to scale bars
				// and gridlines.
				double maxPressure = 0;
				for (int i = 0; i < FlowpathList.Count; i++)
				{
					maxVolume = Math.Max(maxVolume, FlowpathList[i].Vs_lh);
					maxPressure = Math.Max(maxPressure, FlowpathList[i].DeltaP);
				}


				// Rounds up to the next multiple of 100 strictly above the maximum: 0 gives 100,
				// 250 gives 300, 300 gives 400. The full chart height stands for this value, so
				// the tallest bar stays below the top.
				int maxVolumeMultiplicator = ((int)(maxVolume / (double)100) + 1) * 100;
				int maxPressureMultiplicator = ((int)(maxPressure / (double)100) + 1) * 100;

				Brush selectionBrush = new SolidBrush(Color.FromArgb(50,selectedColor));
				Pen selectionPen = new Pen(borderColor);
				selectionPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;


				// Beschriftung des Duchflussdiagramms
				switch (barType)
				{
					case DCSBarType.Volume:
						// Gridline spacing: the maximum divided by rect.Height/25 (10 for a height
						// of 250), cut to a multiple of 25 and raised by 25, so it is at least 25.
						// Example: maxVolume 430 gives 43, then 50; with a ceiling of 500, lines
						// sit at 50 through 450.
						int factor = (int)(maxVolume / (rect.Height / 25));
						factor = (factor / 25 * 25) + 25;
						if (factor > 0)
						{
						for (int i = factor; i < maxVolumeMultiplicator; i += factor)
						{
							SizeF size = g.MeasureString(i.ToString(), this.Font);
							g.DrawString(i.ToString(), this.Font, fontBrush,
							             rect.Left - size.Width - 5,
							             rect.Top + 1 + rect.Height - (int)((double)rect.Height / (double)maxVolumeMultiplicator * i) - size.Height / 2);
							g.DrawLine(borderPen, rect.Left, rect.Top + rect.Height - (int)((double)rect.Height / (double)maxVolumeMultiplicator * i), rect.Left + rect.Width, rect.Top + rect.Height - (int)((double)rect.Height / (double)maxVolumeMultiplicator * i));
						}
						}
						break;

					case DCSBarType.Pressure:
						// Same scheme with steps of 50: maxPressure 430 gives 43, then 0 + 50 =
						// 50.
						factor = (int)(maxPressure / (rect.Height / 25));
						factor = (factor / 50 * 50) + 50;
						if (factor > 0)
						{
						for (int i = factor; i < maxPressureMultiplicator; i += factor)
						{
							SizeF size = g.MeasureString(i.ToString(), this.Font);
							g.DrawString(i.ToString(), this.Font, fontBrush,
							             rect.Left - size.Width - 5,
							             rect.Top + 1 + rect.Height - (int)((double)rect.Height / (double)maxPressureMultiplicator * i) - size.Height / 2);
							g.DrawLine(borderPen, rect.Left, rect.Top + rect.Height - (int)((double)rect.Height / (double)maxPressureMultiplicator * i), rect.Left + rect.Width, rect.Top + rect.Height - (int)((double)rect.Height / (double)maxPressureMultiplicator * i));
						}
						}
						break;
				}

				// Counts rows, not pixels; it stays 0 without a grid, which moves the pump and
				// boiler rows up.
				int valveAreaHeight = 0;
				if (ValveArray!=null)
				{
					valveAreaHeight=ValveArray.GetLength(1);

					// Netzdiagramm
					Rectangle valveArea = new Rectangle(rect.Left, rect.Top+rect.Height+15,
					                                    ValveArray.GetLength(0)*bardistance,
					                                    ValveArray.GetLength(1)*bardistance);
					// The valve block starts 15 px under the chart, below the ID row, and is one
					// row per hierarchy level high.
					g.FillRectangle(cellBackgroundBrush, valveArea);
					g.DrawRectangle(borderPen, valveArea);
				}

				if (ValveArray!=null)
				{
					// Rows are walked outermost and columns inside.
					for (int valveArrIdx = 0; valveArrIdx<ValveArray.GetLength(1); valveArrIdx++)
					{
						for (int flowIdx = 0; flowIdx < ValveArray.GetLength(0); flowIdx++)
						{
							BaseValve v = ValveArray[flowIdx, valveArrIdx];
							int cols = 0;
							// cols moves right while the next column holds the same reference,
							// ending at the last column of a run of equal cells; empty runs of
							// nulls are skipped below.
							for (cols = flowIdx; cols < (ValveArray.GetLength(0) - 1) && ValveArray[cols+1, valveArrIdx] == v; cols++)
							{
							}
							Point valvePos = new Point(rect.Left + flowIdx * bardistance + 15, rect.Top + rect.Height);
							if (v!=null)
							{
								// Only the first column of a run draws, so a valve shared by
								// columns 2 to 4 becomes a single cell 3 × 30 = 90 px wide.
								bool connectedHoriz=(flowIdx>0 && (ValveArray[flowIdx-1, valveArrIdx] == v));

								if (! connectedHoriz)
								{
									Rectangle area=new Rectangle(rect.Left + flowIdx * bardistance, rect.Top + rect.Height + valveArrIdx * bardistance + 15, (cols - flowIdx + 1) * bardistance, bardistance);
									Brush valBrush = new System.Drawing.Drawing2D.LinearGradientBrush(area, cellStartColor, cellEndColor, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
									g.FillRectangle(valBrush, rect.Left + flowIdx * bardistance, rect.Top + rect.Height + valveArrIdx * bardistance + 15, (cols - flowIdx + 1) * bardistance, bardistance);
									g.DrawRectangle(borderPen, rect.Left + flowIdx * bardistance, rect.Top + rect.Height + valveArrIdx * bardistance + 15, (cols - flowIdx + 1) * bardistance, bardistance);

									if (v.DBValve!=null && v.DBValve.Image!=null)
									{
										Image image = v.DBValve.Image;
										// The cell of row r spans rect.Bottom + 15 + 30r to +30,
										// so its centre is rect.Bottom + 30(r+1) = rect.Bottom +
										// 30 × Hierarchy; the 24 px icon is centred there,
										// horizontally on the run's first column.
										Rectangle valveRect = new Rectangle(valvePos.X - 12, valvePos.Y + v.Hierarchy * bardistance - 12, 24, 24);
										g.DrawImage(image, valveRect);
										// An inactive valve is crossed out with two red diagonals
										// inset 3 px.
										if (! v.Active)
										{
											Pen penVentilAus = new Pen(Brushes.Firebrick,2);
											g.DrawLine(penVentilAus, valveRect.Left + 3, valveRect.Top + 3, valveRect.Right - 3, valveRect.Bottom - 3);
											g.DrawLine(penVentilAus, valveRect.Left + 3, valveRect.Bottom - 3, valveRect.Right - 3, valveRect.Top + 3);
										}
									}

									if (showValveSectionNumber)
									{
										// The section ID covers the whole run with 150-alpha white
										// and is centred across the run and within the 30 px row.
										string sectionID=v.Section.ID;
										SizeF sectionSize = g.MeasureString(sectionID, this.Font);
										Brush white = new SolidBrush(Color.FromArgb(150,Color.White));
										Rectangle textArea = area;
										g.FillRectangle(white,textArea);
										g.DrawRectangle(Pens.Black,textArea);
										g.DrawString(sectionID, this.Font, fontBrush,
										             (int)(textArea.Left+(double)textArea.Width/2-sectionSize.Width/2),
										             (int)(textArea.Top+(double)bardistance/2-sectionSize.Height/2));
									}
									// The warning symbol is drawn over the valve icon when the
									// boiler's message list has an entry for this valve.
									if (boiler.DCSData.Messages_Boiler.HasMessage(v))
									{
										g.DrawImage(ilSymbols.Images[0], valvePos.X-ilSymbols.ImageSize.Width/2, valvePos.Y + v.Hierarchy * bardistance-ilSymbols.ImageSize.Height/2);
									}

									// The selected valve gets the translucent fill; the outlined
									// object gets a dotted frame inset 2 px.
									if (this.selectedValve == v && showSelection)
									{
										g.FillRectangle(selectionBrush, rect.Left + flowIdx * bardistance, rect.Top + rect.Height + valveArrIdx * bardistance + 15, (cols - flowIdx + 1) * bardistance, bardistance);
									}
									if (selectedObject == v && showSelection)
									{
										g.DrawRectangle(selectionPen, rect.Left + flowIdx * bardistance + 2, rect.Top + rect.Height + valveArrIdx * bardistance + 15 + 2, (cols - flowIdx + 1) * bardistance - 4, bardistance - 4);
									}
								}
							}
						}
					}
				}
				#region Pumpenzeile
				// The pump row sits directly below the last valve row.
				Rectangle pumpArea = new Rectangle(rect.Left, rect.Top+rect.Height+15+valveAreaHeight*bardistance, valveAreaHeight*bardistance, bardistance);
				g.FillRectangle(Brushes.Gray, pumpArea);
				g.DrawRectangle(borderPen, pumpArea);
				// Neighbouring flow paths with the same Pump reference share one cell; i jumps to
				// col + 1 so each run is drawn once. A pump whose flow paths are not adjacent
				// appears as several cells.
				for (int i = 0; i < FlowpathList.Count; )
				{
					int col = i;
					Pump p = FlowpathList[col].Pump;
					for (; (col < FlowpathList.Count - 1) && (FlowpathList[col+1].Pump == p); col++)
					{
					}
					Rectangle area=new Rectangle(pumpArea.Left + i * bardistance, pumpArea.Top, (col - i + 1) * bardistance, pumpArea.Height);
					Brush pumpBrush = new System.Drawing.Drawing2D.LinearGradientBrush(area, cellStartColor, cellEndColor, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);

					g.FillRectangle(pumpBrush, area);
					g.DrawRectangle(borderPen, area);
					// Image 1 is the pump icon and image 0 the boiler icon, by the keys set in
					// InitializeComponent; the icon is centred on the run's first column.
					g.DrawImage(imageList.Images[1], area.X + 15 - imageList.ImageSize.Width / 2, area.Y + 15 - imageList.ImageSize.Height / 2);

					if (boiler.DCSData.Messages_Boiler.HasMessage(p))
					{
						g.DrawImage(ilSymbols.Images[0], area.X + 15 - ilSymbols.ImageSize.Width / 2, area.Y + 15 - ilSymbols.ImageSize.Height / 2);

					}

					if (selectedPump == p && showSelection)
					{
						g.FillRectangle(selectionBrush, area);
					}
					if (selectedObject == p && showSelection)
					{
						g.DrawRectangle(selectionPen, area.X + 2, area.Y + 2, area.Width - 4, area.Height - 4);
					}
					i = col + 1;
				}
				#endregion
				#region Kesselzeile
				// The boiler row spans every listed flow path, one row below the pump row.
				Rectangle boilerArea = new Rectangle(rect.Left, rect.Top+rect.Height + 15+ (valveAreaHeight + 1) * bardistance, FlowpathList.Count * bardistance, bardistance);
				Brush boilerBrush = new System.Drawing.Drawing2D.LinearGradientBrush(boilerArea, cellStartColor, cellEndColor, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
				g.FillRectangle(boilerBrush, boilerArea);
				g.DrawRectangle(borderPen, boilerArea);
				g.DrawImage(imageList.Images[0], boilerArea.X + 15 - imageList.ImageSize.Width / 2, boilerArea.Y + 15 - imageList.ImageSize.Height / 2);
				if (boiler.DCSData.Messages_Boiler.HasMessage(boiler))
				{
					g.DrawImage(ilSymbols.Images[0], boilerArea.X + 15 - ilSymbols.ImageSize.Width / 2, boilerArea.Y + 15 - ilSymbols.ImageSize.Height / 2);
				}
				if (showSelection)
				{
					g.FillRectangle(selectionBrush, boilerArea);
				}
				if (selectedObject==boiler && showSelection)
				{
					g.DrawRectangle(selectionPen, boilerArea.X + 2, boilerArea.Y + 2, boilerArea.Width - 4, boilerArea.Height - 4);
				}

				#endregion

				// Bars are drawn only for simulated data or while a simulation runs.
				if (boiler.DCSData.IsSimulated || boiler.DCSData.SimulationRunning)
				{
					Brush valve = new SolidBrush(barColor1);
					Brush lxrz = new SolidBrush(barColor2);
					for (int i = 0; i < FlowpathList.Count; i++)
					{
						Flowpath flowpath = FlowpathList[i];
						double valveBarHeight = 0;
						double lxrzBarHeight = 0;
						int xpos = rect.Left + i * bardistance + 15;

						switch(barType)
						{
							case DCSBarType.Volume:
								// Bar height is proportional to Vs_lh over the ceiling; example:
								// height 250, ceiling 500, Vs_lh 200 gives 100 px. A silver shadow
								// shifted 1 px right and up is drawn first.
								valveBarHeight = ((double)rect.Height / (double)maxVolumeMultiplicator) * flowpath.Vs_lh;
								Rectangle r1 = new Rectangle(xpos - 8, rect.Top + rect.Height - (int)valveBarHeight, 16, (int)valveBarHeight);
								g.FillRectangle(Brushes.Silver, r1.Left + 1, r1.Top - 1, r1.Width, r1.Height + 1);
								g.FillRectangle(valve, r1);
								break;

							case DCSBarType.Pressure:
								// Stacked pressure bar: the lower segment (r3) is sized by LxRZ +
								// pApp, and the segment sized by pValve + pThermValve (r2) sits on
								// top of it; one shadow spans both.
								valveBarHeight = ((double)rect.Height / (double)maxPressureMultiplicator) * (flowpath.pValve + flowpath.pThermValve);
								lxrzBarHeight = ((double)rect.Height / (double)maxPressureMultiplicator) * (flowpath.LxRZ + flowpath.pApp);
								Rectangle r2 = new Rectangle(xpos - 8, rect.Top + rect.Height - (int)valveBarHeight - (int)lxrzBarHeight, 16, (int)valveBarHeight);
								Rectangle r3 = new Rectangle(xpos - 8, rect.Top + rect.Height - (int)lxrzBarHeight, 16, (int)lxrzBarHeight);
								g.FillRectangle(Brushes.Silver, r2.Left + 1, r2.Top - 1, 16, r2.Height + r3.Height + 1);
								g.FillRectangle(lxrz, r2);
								g.FillRectangle(valve, r3);
								break;
						}

						// Bypass flow paths get a marker at the top of their column.
						if (flowpath.IsBypass)
						{
							System.Drawing.Bitmap b = Talrovel.SimulationBase.Properties.Resources.Bypass;
							b.MakeTransparent();
							g.DrawImage(b, rect.Left + i * bardistance, rect.Top);
						}
					}
				}

				#region Bezeichnerzeile
				// ID row: 15 px high directly under the chart, one cell per flow path.
				for (int i = 0; i < FlowpathList.Count; i++)
				{
					Point fppos = new Point(rect.Left + i * bardistance, rect.Top+rect.Height);
					Rectangle fprect = new Rectangle(fppos.X, fppos.Y, bardistance, 15);
					g.FillRectangle(cellBackgroundBrush, fprect);
					g.DrawRectangle(borderPen, fprect);
					string flowpathID = FlowpathList[i].ID;
					SizeF idSize = g.MeasureString(flowpathID, this.Font);
					g.DrawString(flowpathID, this.Font, fontBrush,
				             fppos.X + 15 - idSize.Width / 2,
					         fppos.Y + 1 + 7 - idSize.Height / 2);
					// The flow-path warning is drawn near the top of the chart column, not in the
					// ID row.
					if (boiler.DCSData.Messages_Boiler.HasMessage((FlowpathList[i])))
					{
						g.DrawImage(ilSymbols.Images[0], fprect.X + fprect.Width / 2 - ilSymbols.ImageSize.Width / 2, rect.Top + 5);
					}

					// Selecting a flow path highlights its whole chart column together with its ID
					// cell.
					if (selectedFlowpath == FlowpathList[i] && showSelection)
					{
						g.FillRectangle(selectionBrush, fprect.Left, rect.Top, fprect.Width, rect.Height + fprect.Height);
					}
					if (selectedObject == FlowpathList[i] && showSelection)
					{
						g.DrawRectangle(selectionPen, fprect.Left + 2, rect.Top + 2, fprect.Width - 4, rect.Height + fprect.Height - 4);
					}
				}
				#endregion

				#region Split Buttons
				for (int i = 0; i < FlowpathList.Count; i++)
				{
					// Only flow paths with ForceFlowBranches get a splitter button in the 30 px
					// strip above the chart; CreateAreaList makes the matching hit area 35 px
					// high.
					if (FlowpathList[i].ForceFlowBranches.Count > 0)
					{
						// Split Button anzeigen!
						Point boxpos = new Point(rect.Left + i * bardistance, rect.Top - bardistance);
						Rectangle b = new Rectangle(boxpos.X, boxpos.Y, bardistance, bardistance);
						Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(b, cellStartColor, cellEndColor, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
						g.FillRectangle(brush, b);
						g.DrawRectangle(borderPen, b);

						Bitmap buttonImage = Talrovel.SimulationBase.Properties.Resources.Splitter;
						buttonImage.MakeTransparent();
						g.DrawImage(buttonImage, boxpos.X + 15 - buttonImage.Size.Width / 2, boxpos.Y + 15 - buttonImage.Size.Height / 2);
					}
				}
				#endregion


		}



		/// <summary>
		/// Works back from a section through PrevSections depth-first, last predecessor first,
		/// until it reaches a section whose only predecessor is in the TWW layer; then it appends
		/// every flow path containing that section, which keeps flow paths sharing it next to each
		/// other. A section without predecessors adds nothing.
		/// </summary>
		private void ScanSection(Section section)
		{
			if (section.PrevSections.Count == 1 && section.PrevSections[0].Layer==SectionLayer.TWW)
			{
				foreach (Flowpath fp in boiler.Flowpathes)
				{
					if (fp.Sections.Count<=0)
					{
						continue;
					}
					if (fp.Sections.IndexOf(section) != -1)
					{
						FlowpathList.Add(fp);
					}
				}
			}
			else
			{
				for (int i = section.PrevSections.Count - 1; i >= 0; i--)
				{
					ScanSection(section.PrevSections[i]);
				}
			}
		}

		/// <summary>
		/// Starts a scan from the last section of each flow path not yet listed; flow paths without
		/// sections never appear in the list.
		/// </summary>
		private void CreateFlowpathList()
		{
			FlowpathList.Clear();
			if (boiler==null)
			{
				return;
			}

			foreach (Flowpath flowpath in boiler.Flowpathes)
			{
				if (FlowpathList.IndexOf(flowpath) == -1 && flowpath.Sections.Count > 0)
				{
					ScanSection(flowpath.Sections[flowpath.Sections.Count - 1]);
				}
			}
		}

		/// <summary>
		/// The grid has one row per level up to boiler.MaxValveHierachy; each valve goes to its
		/// column at row Hierarchy - 1, so a Hierarchy outside 1..MaxValveHierachy throws
		/// IndexOutOfRangeException, and two valves of one column on the same level leave only the
		/// later one.
		/// </summary>
		private void CreateValveArray()
		{
			if (boiler==null || boiler.DCSData.DisableValves)
			{
				ValveArray=null;
				return;
			}

			ValveArray = new BaseValve[FlowpathList.Count, boiler.MaxValveHierachy];
			for (int flowIndex = 0; flowIndex < FlowpathList.Count; flowIndex++)
			{
				foreach (BaseValve v in FlowpathList[flowIndex].GetValves())
				{
					ValveArray[flowIndex, v.Hierarchy - 1] = v;
				}
			}
		}


		/// <summary>
		/// Mirrors PaintDiagramm's layout in order: flow-path columns (chart plus ID row), valve
		/// cells, pump runs, boiler row, splitter buttons. Edges are inclusive, so a shared border
		/// belongs to the earlier entry; at y = rect.Bottom + 15 the flow path wins over the first
		/// valve row.
		/// </summary>
		private void CreateAreaList()
		{
			AreaList.Clear();
			if (boiler==null)
			{
				return;
			}

			Rectangle rect = new Rectangle(125,35,bardistance*boiler.Flowpathes.Count,250);
			int valveAreaHeight = 0;
			if (ValveArray!=null)
			{
				valveAreaHeight=ValveArray.GetLength(1);
			}
			int col;
			for (col = 0; col < FlowpathList.Count; col++)
			{
				AreaList.Add(new ObjectArea(rect.X+(col)*bardistance, rect.Top,rect.X+(col+1)*bardistance, rect.Top+rect.Height+15, FlowpathList[col]));
			}
			int row;
			BaseValve bv;
			if (ValveArray!=null)
			{
				for (col = 0; col < ValveArray.GetLength(0); col++)
				{
					for (row = 0; row < ValveArray.GetLength(1); row++)
					{
						bv = ValveArray[col, row];
						if (bv!=null)
						{
							// One area per grid cell, so a shared valve has several adjacent areas
							// that all return the same valve.
							AreaList.Add(new ObjectArea(rect.X + col * bardistance, rect.Top+rect.Height+15+row*bardistance, rect.X + (col + 1) * bardistance, rect.Top + rect.Height + 15 + (row + 1) * bardistance, bv));
						}
					}
				}
			}
			// Despite its name, this rectangle is the pump row, starting below the last valve row.
			Rectangle valveArea = new Rectangle(rect.Left, rect.Top+rect.Height + 15+ valveAreaHeight * bardistance, valveAreaHeight * bardistance, bardistance);

			col = 0;
			while (col < FlowpathList.Count)
			{
				int col2 = col;
				Pump p = FlowpathList[col2].Pump;
				for (; col2 < FlowpathList.Count - 1 && FlowpathList[col2 + 1].Pump == p; col2++)
				{
				}
				Rectangle pumpArea = new Rectangle(valveArea.Left + col * bardistance, valveArea.Top, (col2 - col + 1) * bardistance, valveArea.Height);
				AreaList.Add(new ObjectArea(pumpArea.Left, pumpArea.Top, pumpArea.Right, pumpArea.Bottom, p));
				col = col2 + 1;
			}

			// The boiler area spans rect.Width, which counts boiler.Flowpathes.
			AreaList.Add(new ObjectArea(rect.X, rect.Top + rect.Height + 15 + (valveAreaHeight + 1) * bardistance, rect.X + rect.Width, rect.Top + rect.Height + 15 + (valveAreaHeight + 2) * bardistance, boiler));

			for (int i = 0; i < FlowpathList.Count; i++)
			{
				if (FlowpathList[i].ForceFlowBranches.Count > 0)
				{
					// A new splitter button wrapping the flow path is made on each rebuild;
					// OnMouseDown recognises it by its type.
					AreaList.Add(new ObjectArea(rect.X + i * bardistance, rect.Top - 35, rect.X + (i + 1) * bardistance, rect.Top, new DCSFlowSplitterButton(FlowpathList[i])));
				}
			}
		}



		// Ereignis bei Aktivierung einer Split-Schaltflaeche
		public event FlowSplitterButtonClickedDelegate FlowsplitterButtonClicked;

		/// <summary>
		/// A double click raises FlowsplitterButtonClicked with the button's flow path only when
		/// the mouse-down before it hit a splitter button; otherwise the normal DoubleClick
		/// handling runs.
		/// </summary>
		protected override void OnDoubleClick(System.EventArgs e)
		{
			if (ActiveButton != null)
			{
				if (FlowsplitterButtonClicked!=null)
				{
					FlowsplitterButtonClicked(new DCSSelectFlowpathEventArgs(ActiveButton.Flowpath));
				}
			}
			else
			{
				base.OnDoubleClick(e);
			}
		}



		/// <summary>
		/// The object under the mouse is passed to the setter of its exact type; ActiveButton is
		/// cleared first, so only a press directly on a button arms it.
		/// </summary>
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseDown(e);

			object o = GetObjectAt(e.X, e.Y);
			this.ActiveButton = null;

			if (o != null)
			{
				if (o.GetType() == typeof(Boiler))
				{
					// Going through the Boiler setter rebinds only for a different boiler; the
					// same one just becomes selected.
					this.Boiler=(Boiler)o;
				}
				if (o.GetType() == typeof(Pump))
				{
					this.SelectedPump=(Pump)o;
				}
				if (o.GetType() == typeof(Valve) || o.GetType() == typeof(ThermValve))
				{
					this.SelectedValve=(BaseValve)o;
				}
				if (o.GetType() == typeof(Flowpath))
				{
					this.SelectedFlowpath=(Flowpath)o;
				}
				if (o.GetType() == typeof(DCSFlowSplitterButton))
				{
					this.ActiveButton = (DCSFlowSplitterButton)o;
				}
			}
		}



		/// <summary>
		/// Returns the pixel size for the current boiler and sets fscale as a side effect, so
		/// painting and hit-testing use the new zoom only after this runs. The unscaled size is 365
		/// + 30 per valve row high and 30 per flow path + 130 wide.
		/// </summary>
		public Size GetSize()
		{
			//'Faktor und Groesse setzen
			if (boiler!=null)
			{
				int valveAreaHeight=0;
				if (ValveArray!=null)
				{
					valveAreaHeight=ValveArray.GetLength(1);
				}

				if (scalePercent > 0)
				{
					fscale = (float)(scalePercent / 100.0);
					// Example: 150 percent, 10 flow paths, 3 valve rows gives height (365 + 90) ×
					// 150 / 100 = 682, width 430 × 150 / 100 = 645 and fscale 1.5.
					int newHeight = (365 + valveAreaHeight * bardistance) * scalePercent / 100;
					int newWidth = (boiler.Flowpathes.Count * bardistance + 130) * scalePercent / 100;
					return new Size(newWidth, newHeight);
				}
				else
				{
					// Fit mode: a uniform scale that fits the parent minus 10 px. Example: parent
					// 500 × 400 with 430 × 455 gives ratios 1.14 and 0.857, so fscale is 0.857 and
					// the size about 368 × 390.
					int tmpH = 365 + valveAreaHeight * bardistance;
					int tmpW = boiler.Flowpathes.Count * bardistance + 130;
					if (Parent != null)
					{
						double faktorW = ((double)Parent.Size.Width - 10) / (double)tmpW;
						double faktorH = ((double)Parent.Size.Height - 10) / (double)tmpH;

						fscale = (float)Math.Min(faktorW, faktorH);

						return new Size((int)(tmpW * fscale), (int)(tmpH * fscale));
					}
				}
			}
			// With no boiler, or in fit mode without a parent, the size is empty and fscale keeps
			// its old value.
			return new Size();
		}


		public void RefreshSize()
		{
			Size size = GetSize();
			// Only the size changes; the location stays as it is.
			SetBounds(Location.X, Location.Y, size.Width, size.Height);
		}


		/// <summary>
		/// Gibt das zur MousePosition gehoerige Objekt zurueck
		/// </summary>
		/// <param name="x">X-Koordinate</param>
		/// <param name="y">Y-Koordinate</param>
		/// <returns>Objekt auf derzeitiger Mausposition</returns>
		public object GetObjectAt(int x, int y)
		{
			// Undoes the zoom with truncation, then returns the object of the first area
			// containing the point.
			x = (int)((double)x / fscale);
			y = (int)((double)y / fscale);
			foreach (ObjectArea area in AreaList)
			{
				if (area.x1 <= x && area.x2 >= x && area.y1 <= y && area.y2 >= y)
				{
					return area.Object;
				}
			}
			return null;
		}


		/// <summary>
		/// Membership by reference; null for either argument gives false.
		/// </summary>
		private bool IsSectionInFlowpath(Section section, Flowpath flowpath)
		{
			if (section == null || flowpath == null)
			{
				return false;
			}
			foreach (Section s in flowpath.Sections)
			{
				if (section == s)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the first boiler flow path that contains the section, or null; it reads boiler
		/// without a null check.
		/// </summary>
		private Flowpath GetSectionFlowpath(Section section)
		{
			foreach (Flowpath flowpath in boiler.Flowpathes)
			{
				if (IsSectionInFlowpath(section, flowpath))
				{
					return flowpath;
				}
			}
			return null;
		}

		/// <summary>
		/// Draws a 2 px silver shadow shifted one pixel right and down, then the line itself, red
		/// and 2 px when selected, violet and 1 px otherwise.
		/// </summary>
		private void DrawSectionLine(Graphics g, bool selected, int x1, int y1, int x2, int y2)
		{
			Pen pen;
			if (selected)
			{
				pen = new Pen(Color.Red, 2);
			}
			else
			{
				pen = new Pen(Color.Violet, 1);
			}
			g.DrawLine(new Pen(Color.Silver, 2f), x1 + 1, y1 + 1, x2 + 1, y2 + 1);
			g.DrawLine(pen, x1, y1, x2, y2);
		}


		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
			object o = this.GetObjectAt(e.X, e.Y);
			string toolTipText = string.Empty;
			if (o != null)
			{
				toolTipText = o.ToString();
			}
			// SetToolTip is skipped only when both the position and the text are unchanged, as
			// with repeated move events at one point.
			if (e.X != LastPos.X || e.Y != LastPos.Y || (toolTip.GetToolTip(this) != toolTipText))
			{
				toolTip.SetToolTip(this, toolTipText);
			}
			LastPos = new Point(e.X, e.Y);
		}

		public void SelectPrevFlowpath()
		{
			// With no selection the first flow path is taken; otherwise the selection moves one
			// column left and stops at the first. A selection missing from the list gives index -2
			// and nothing happens.
			if (selectedFlowpath == null && FlowpathList.Count > 0)
			{
				this.SelectedFlowpath = FlowpathList[0];
			}
			else
			{
				int tmpID = FlowpathList.IndexOf(selectedFlowpath);
				tmpID--;
				if (tmpID >= 0)
				{
					this.SelectedFlowpath = FlowpathList[tmpID];
				}
			}
			Invalidate();
		}


		public void SelectNextFlowpath()
		{
			// With no selection the last flow path is taken; otherwise it moves one column right
			// and stops at the end. A selection missing from the list gives index 0, so the first
			// flow path is selected.
			if (selectedFlowpath == null && FlowpathList.Count > 0)
			{
				this.SelectedFlowpath = FlowpathList[FlowpathList.Count - 1];
			}
			else
			{
				int tmpID = FlowpathList.IndexOf(selectedFlowpath);
				tmpID++;
				if (tmpID < FlowpathList.Count)
				{
					this.SelectedFlowpath = FlowpathList[tmpID];
				}
			}
			Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			// components owns both image lists and the tooltip created in InitializeComponent.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode fuer die Designerunterstuetzung.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DCSNETView));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.ilSymbols = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			//
			// imageList
			//
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.White;
			this.imageList.Images.SetKeyName(0, "Speicher24.bmp");
			this.imageList.Images.SetKeyName(1, "Pumpe24.bmp");
			//
			// toolTip
			//
			this.toolTip.Active = false;
			this.toolTip.AutomaticDelay = 2000;
			this.toolTip.AutoPopDelay = 200000;
			this.toolTip.InitialDelay = 2000;
			this.toolTip.ReshowDelay = 400;
			this.toolTip.ShowAlways = true;
			this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.toolTip.ToolTipTitle = "Information";
			//
			// ilSymbols
			//
			this.ilSymbols.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilSymbols.ImageStream")));
			this.ilSymbols.TransparentColor = System.Drawing.Color.Fuchsia;
			this.ilSymbols.Images.SetKeyName(0, "Warning.bmp");
			//
			// DCSNETView
			//
			this.BackColor = System.Drawing.SystemColors.Control;

			this.toolTip.SetToolTip(this, "Test");
			this.ResumeLayout(false);
		}
		#endregion
	}
}
