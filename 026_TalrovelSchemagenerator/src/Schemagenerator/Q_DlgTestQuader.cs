/*
 * Test dialog for browsing a Quader_Array and the raster inside each of its cells. An embedded
 * Q_CtrTestQuaderArray shows the outer grid and reports the chosen Quader_Base back through
 * OnChangeQuader. That call sets the current raster container, which panelRasterContainer then
 * paints. Mouse moves over that panel are mapped to raster cells to show tooltips and, with the
 * left button held, to select and highlight one raster object, which the move buttons shift
 * vertically. The selected quader's help words fill the list box and can be dumped to a text file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Summary description for Q_DlgTestQuader.
	/// </summary>
	public class Q_DlgTestQuader : System.Windows.Forms.Form,
									IQ_CtrTestQuaderReceiver
	{
		/// <summary>
		/// Pixel spacing of raster cells in panelRasterContainer. A mouse coordinate divided by it,
		/// minus one, gives the cell index, so the first cell starts one spacing in from the edge.
		/// </summary>
		static int			m_posDist		= 20;

		Quader_Array		m_qArray;
		/// <summary>
		/// RC of the selected Quader_Base. While null, painting, mouse handling and connect do
		/// nothing.
		/// </summary>
		Q_RasterContainer	m_curRasterContainer;
		Quader_Base			m_curQuaderBase;
		/// <summary>
		/// Selected, highlighted object in the current raster. It is reset to null whenever a
		/// different quader is chosen, so the move buttons act only after a fresh selection.
		/// </summary>
		Q_RasterObj_Base	m_curRasterObj;
		Q_CtrTestQuaderArray m_control;
		ToolTip				m_myToolTip;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnMoveUp;
		private System.Windows.Forms.Button btnMoveDown;
		private System.Windows.Forms.Button btnConnect;
		private System.Windows.Forms.Panel panelRasterContainer;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnTestCtr;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Button textbtn;
		private System.Windows.Forms.CheckBox checkBox1;

		public Q_DlgTestQuader(Quader_Array qArray)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_qArray = qArray;
			m_myToolTip	= new ToolTip();
			m_curRasterObj = null;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnMoveUp = new System.Windows.Forms.Button();
			this.btnMoveDown = new System.Windows.Forms.Button();
			this.btnConnect = new System.Windows.Forms.Button();
			this.panelRasterContainer = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnTestCtr = new System.Windows.Forms.Button();
			this.textbtn = new System.Windows.Forms.Button();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point(78, 636);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(42, 22);
			this.btnRemove.TabIndex = 1;
			this.btnRemove.Text = "remove";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnMoveUp
			// 
			this.btnMoveUp.Location = new System.Drawing.Point(126, 636);
			this.btnMoveUp.Name = "btnMoveUp";
			this.btnMoveUp.Size = new System.Drawing.Size(71, 22);
			this.btnMoveUp.TabIndex = 1;
			this.btnMoveUp.Text = "move Up";
			this.btnMoveUp.UseVisualStyleBackColor = true;
			this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
			// 
			// btnMoveDown
			// 
			this.btnMoveDown.Location = new System.Drawing.Point(213, 636);
			this.btnMoveDown.Name = "btnMoveDown";
			this.btnMoveDown.Size = new System.Drawing.Size(87, 22);
			this.btnMoveDown.TabIndex = 1;
			this.btnMoveDown.Text = "move Down";
			this.btnMoveDown.UseVisualStyleBackColor = true;
			this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
			// 
			// btnConnect
			// 
			this.btnConnect.Location = new System.Drawing.Point(18, 636);
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.Size = new System.Drawing.Size(42, 22);
			this.btnConnect.TabIndex = 1;
			this.btnConnect.Text = "connect";
			this.btnConnect.UseVisualStyleBackColor = true;
			this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
			// 
			// panelRasterContainer
			// 
			this.panelRasterContainer.AutoScroll = true;
			this.panelRasterContainer.Location = new System.Drawing.Point(6, 33);
			this.panelRasterContainer.Name = "panelRasterContainer";
			this.panelRasterContainer.Size = new System.Drawing.Size(598, 543);
			this.panelRasterContainer.TabIndex = 4;
			this.panelRasterContainer.Paint += new System.Windows.Forms.PaintEventHandler(this.panelRasterContainer_Paint);
			this.panelRasterContainer.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelRasterContainer_MouseMove);
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.Location = new System.Drawing.Point(6, 33);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(267, 344);
			this.panel1.TabIndex = 5;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.panelRasterContainer);
			this.groupBox1.Location = new System.Drawing.Point(318, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(610, 582);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Quader_Base has a Q_RasterContainer has a Q_Raster[,] m_qrArray [ this Grid ] Q_Raster Objects have a list of Q_Raster_Base Objects.  [ colored Elements in Grid ]";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(492, 608);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(247, 13);
			this.label1.TabIndex = 8;
			this.label1.Text = "Select Q_Raster_Base Object with left mouse click";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.panel1);
			this.groupBox2.Location = new System.Drawing.Point(12, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(279, 388);
			this.groupBox2.TabIndex = 7;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Quader_Array Object has a Quader_Base[,] m_qbArray [ this Grid ]";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.textbtn);
			this.groupBox3.Controls.Add(this.listBox1);
			this.groupBox3.Location = new System.Drawing.Point(12, 430);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(279, 164);
			this.groupBox3.TabIndex = 7;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Q_RasterContainer Commands";
			// 
			// listBox1
			// 
			this.listBox1.FormattingEnabled = true;
			this.listBox1.Location = new System.Drawing.Point(6, 30);
			this.listBox1.Name = "listBox1";
			this.listBox1.ScrollAlwaysVisible = true;
			this.listBox1.Size = new System.Drawing.Size(273, 134);
			this.listBox1.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(15, 403);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(237, 13);
			this.label2.TabIndex = 8;
			this.label2.Text = "Select Quader_Base Object with left mouse click";
			// 
			// btnTestCtr
			// 
			this.btnTestCtr.Location = new System.Drawing.Point(18, 608);
			this.btnTestCtr.Name = "btnTestCtr";
			this.btnTestCtr.Size = new System.Drawing.Size(273, 22);
			this.btnTestCtr.TabIndex = 1;
			this.btnTestCtr.Text = "Test Q_ExpandedQuaderArray";
			this.btnTestCtr.UseVisualStyleBackColor = true;
			this.btnTestCtr.Click += new System.EventHandler(this.btnTestCtrClick);
			// 
			// textbtn
			// 
			this.textbtn.Location = new System.Drawing.Point(157, 0);
			this.textbtn.Name = "textbtn";
			this.textbtn.Size = new System.Drawing.Size(65, 24);
			this.textbtn.TabIndex = 9;
			this.textbtn.Text = ".txt";
			this.textbtn.UseVisualStyleBackColor = true;
			this.textbtn.Click += new System.EventHandler(this.textbtn_Click);
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new System.Drawing.Point(334, 630);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(303, 17);
			this.checkBox1.TabIndex = 9;
			this.checkBox1.Text = "Global Break sets MyGlobals.g_break = true for Debugging";
			this.checkBox1.UseVisualStyleBackColor = true;
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// Q_DlgTestQuader
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(948, 653);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnMoveDown);
			this.Controls.Add(this.btnMoveUp);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnConnect);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.btnTestCtr);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox3);
			this.Name = "Q_DlgTestQuader";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Q_DlgTestQuader";
			this.Load += new System.EventHandler(this.Q_DlgTestQuader_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Places the grid control at cell (0,0) and selects that cell through OnChangeQuader, so
		/// the raster panel has content at start. The list box is cleared afterwards, which empties
		/// the help words OnChangeQuader just added.
		/// </summary>
		private void Q_DlgTestQuader_Load(object sender, System.EventArgs e)
		{
			int x = 0;
			int y = 0;

			m_control = new Q_CtrTestQuaderArray( m_qArray, x, y );
			m_control.RegisterReceiver(this);
			panel1.Controls.Add( m_control );
			OnChangeQuader( m_qArray.get( x, y ) );

			listBox1.Items.Clear();
			// Setting Checked raises CheckedChanged, which writes the same value back to
			// MyGlobals.g_break.
			if( MyGlobals.g_break )
			{
				checkBox1.Checked = true;
			}
		}

		#region interface events
		private void btnConnect_Click(object sender, System.EventArgs e)
		{
			if( m_curRasterContainer != null )
			{
				m_curRasterContainer.closeAllConnections();
				this.Refresh();
			}
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			
		}

		private void btnMoveUp_Click(object sender, System.EventArgs e)
		{
			if( m_curRasterObj != null )
			{
				// A step of +1 moves the object up and -1 moves it down; Refresh repaints the
				// panel with the new position.
				m_curRasterContainer.moveVert( m_curRasterObj, 1 );
				this.Refresh();
			}
		}

		private void btnMoveDown_Click(object sender, System.EventArgs e)
		{
			if( m_curRasterObj != null )
			{
				m_curRasterContainer.moveVert( m_curRasterObj, -1 );
				this.Refresh();
			}
		}

		private void panelRasterContainer_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if( m_curRasterContainer != null )
			{
				m_curRasterContainer.paintRaster(e);
			}			
		}

		private void panelRasterContainer_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
			if( m_curRasterContainer != null )
			{
				// Example: e.X = 65 and e.Y = 19 give 65/20-1 = 2 and 19/20-1 = -1, so the y check
				// below rejects the point.
				int xPos = (e.X / m_posDist) - 1;
				int yPos = (e.Y / m_posDist) - 1;

				// Keeps indices inside the container's grid before getQRaster is called. Outside
				// it, all tooltips are removed.
				if( xPos < m_curRasterContainer.Xmax && 
					yPos < m_curRasterContainer.Ymax &&
					xPos >= 0 && 
 					yPos >= 0
				  )
				{
					Q_Raster q = m_curRasterContainer.getQRaster(xPos, yPos);	
					if( q != null )
					{
						m_myToolTip.SetToolTip( panelRasterContainer, q.getCellTooltipInfo());

						// Selection happens on MouseMove with the left button down, so dragging
						// across cells reselects on each move. The old object is unhighlighted
						// first, so only one object stays highlighted.
						if(e.Button == MouseButtons.Left)
						{
							if( m_curRasterObj != null)
							{
								m_curRasterObj.HighLight = false;
							}
							// Picks the last object in the cell's list, which is the most recently
							// added one.
							m_curRasterObj = q.getLastRasterObjInCell();
							label1.Text = m_curRasterObj.ToString();
							m_curRasterObj.HighLight = true;

							this.Refresh();
						}
					}
					else
					{
						// Unoccupied cells show only their coordinates, e.g. "2 / 5".
						string s = xPos.ToString() + " / " + yPos.ToString();
						m_myToolTip.SetToolTip( panelRasterContainer, s);
					}
				}
				else
				{
					m_myToolTip.RemoveAll();
				}
			}
		}
		#endregion

		#region interface method from interface IQ_CtrTestQuaderReceiver
		/// <summary>
		/// Callback from the grid control, also called once at load. A null qb clears the label,
		/// container and list. Otherwise HelpString is split on single spaces, one entry per word,
		/// so "a b  c" yields "a", "b", "" and "c".
		/// </summary>
		public void OnChangeQuader( Quader_Base qb )
		{
			m_curQuaderBase = qb;
			m_curRasterObj = null;
			if( qb != null )
			{
				m_curRasterContainer = qb.RC;
				label2.Text = qb.ToString();
				listBox1.Items.Clear();
				string x = qb.HelpString;
				
				string [] words = x.Split(' ');
				for( int i = 0; i<words.GetLength(0);)
				{
					listBox1.Items.Add(words[i++]);
				}
			}
			else
			{
				label2.Text = "None";
				m_curRasterContainer = null;
				listBox1.Items.Clear();
			}
			this.Refresh();
		}
		#endregion

		private void groupBox1_Enter(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Builds the merged raster from the whole array and shows it modally in its own test
		/// dialog.
		/// </summary>
		private void btnTestCtrClick(object sender, System.EventArgs e)
		{
			if( m_qArray == null )
			{
				return;
			}

			Q_ExpandedQuaderArray ex = new Q_ExpandedQuaderArray( m_qArray );
			Q_DlgTestExpandedQuaderArray test = new Q_DlgTestExpandedQuaderArray( ex );
			test.ShowDialog(this);
		}

		/// <summary>
		/// Writes each list entry on its own line to a fixed file, closes it, then opens that file
		/// with notepad.exe.
		/// </summary>
		private void textbtn_Click(object sender, System.EventArgs e)
		{
			string s;
			System.IO.StreamWriter file = System.IO.File.CreateText("c:\\SG_DEBUG.txt");
			for (int i = 0; i < listBox1.Items.Count; i++)
			{
				s = listBox1.Items[i].ToString();
				file.WriteLine(s);
			}
			file.Close();
			
			System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo();
			info.FileName = "notepad.exe";
			info.Arguments = "c:\\SG_DEBUG.txt";
			System.Diagnostics.Process.Start(info);
		}

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBox1.Checked)
			{
				MyGlobals.g_break = true;
			}
			else
			{
				MyGlobals.g_break = false;
			}
		}
	}
}
