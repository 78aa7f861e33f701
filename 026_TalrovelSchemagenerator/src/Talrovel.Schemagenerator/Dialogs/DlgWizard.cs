/*
 * Runs a modal Windows Forms wizard that shows two panels for the current module and then closes
 * with a result code, or closes early so the caller can open a project file. Start sets the
 * module, resets the step counter and shows step 0. Next and Prev move that counter between 0 and
 * 2, and btnHandler swaps the panel content and the button states to match. Reaching step 2 sets
 * DialogResult to OK and closes the form. The last file name is read from the current user's
 * registry key, and the caller reads WizDlgResult and LastFileName after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Talrovel.Schemagenerator
{
	//***************************************************
	// Leitet DlgWizard von der Klasse Form ab
	//***************************************************
	public class DlgWizard : System.Windows.Forms.Form
	{
		#region Privates
		//***************************************************
		// DataMembers
		//***************************************************
		private int m_nNextPrevPosition;		// globaler Zähler, der für die Navigation vor im mehrstufigen Wizard verwendet wird

		/// <summary>
		/// Start resets this to resNone; it then becomes resOK, resOpenFile or resOpenLastFile
		/// depending on how the dialog closes. Cancel leaves it as it was.
		/// </summary>
		private WizDlgResult m_WizDlgResult;	// Klasse zum Abfragen globaler Parameter beim Start der Applikation
		private Modul m_nCurModul;				// Wizard eines Moduls

		/// <summary>
		/// Both arrays are indexed by the module's integer value. The constructor replaces them
		/// with the caller's arrays, so those arrays must hold an entry at that index.
		/// </summary>
		private DlgWizard_Strands[] m_dlgStrands = new DlgWizard_Strands[4];	// Wizards pro Modul
		private UserControl[] m_dlgProperty  = new UserControl[4];			// zugehörige Properties

		private bool m_bIgnoreEvents;			// globaler Merker
		private string m_strLastFileName;		
		private bool m_bOpenLastFile;			// globaler Merker / in Registry; prog options/Abfrage: letzte Datei automatisch öffen

		/// <summary>
		/// While this is true, Shown disables Cancel and the open buttons skip the overwrite
		/// question. The caller clears it through FirstCall.
		/// </summary>
		private bool m_bFirstCall;					// globaler Merker

		/// <summary>
		/// Step 2 shows no panel; btnHandler closes the dialog when this step is reached.
		/// </summary>
		private static readonly int m_nLastNextPrevPosition = 2;

		/// <summary>
		/// wird hier verwendet, um auf dem Vista-Wizard auch ToolTips anzeigen zu lassen (normales Standardverhalten)
		/// </summary>
		private System.Windows.Forms.ToolTip m_myToolTip;	

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnPrev;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnOpenFile;
		private System.Windows.Forms.Button btnOpenLastFile;
		private System.Windows.Forms.Button btnHelp;
		#endregion Privates

		/// <summary>
		/// The registry read happens here so that DlgWizard_Load can put the last file name into
		/// the tooltip.
		/// </summary>
		public DlgWizard( DlgWizard_Strands[] dlgStrands, UserControl[] dlgProperty )
		{
			m_bIgnoreEvents = true;
			m_bFirstCall = true;

			if ( m_bIgnoreEvents )
			{
				InitializeComponent();
			}
			m_dlgStrands = dlgStrands;
			m_dlgProperty = dlgProperty;

			ReadLastFileNameFromReg();
			m_bIgnoreEvents = false;
		}

		#region Eigenschaften
		public bool FirstCall{ set { m_bFirstCall = value; } }

		public Talrovel.Schemagenerator.WizDlgResult WizDlgResult
		{
			get { return m_WizDlgResult; }
		}

		public string LastFileName
		{
			get { return m_strLastFileName; }
		}

		/// <summary>
		/// The registry value overrides the cached field only when both the key and the value
		/// exist; otherwise the last cached value is returned, which is false by default.
		/// </summary>
		public bool OpenLastFile
		{
			get
			{
				Microsoft.Win32.RegistryKey key = Registry.CurrentUser;
				Microsoft.Win32.RegistryKey rsubkey = key.OpenSubKey( MyGlobals.g_regPath );
				if( rsubkey != null )
				{
					object objTemp = rsubkey.GetValue( MyGlobals.g_regPath_OpenLastFile );
					if( objTemp != null )
					{
						// SetValue with a bool stores its string form, so the comparison with
						// "True" matches what the setter writes.
						if( objTemp.ToString() == "True" )
							m_bOpenLastFile = true;
						else
							m_bOpenLastFile = false;
					}
				}
				return m_bOpenLastFile;
			}
			set 
			{ 
				m_bOpenLastFile = value;	
				Microsoft.Win32.RegistryKey key = Registry.CurrentUser;
				// CreateSubKey opens the key, or creates it if it is missing, so the first write
				// also works.
				Microsoft.Win32.RegistryKey rsubkey = key.CreateSubKey( MyGlobals.g_regPath );
				if( rsubkey != null )
				{
					rsubkey.SetValue( MyGlobals.g_regPath_OpenLastFile, m_bOpenLastFile );
				}
			}
		}
		#endregion Eigenschaften

		#region Public Methoden
		//***************************************************
		// Handlermethod
		//***************************************************
		// StartMethode des DlgWizards - setzt das aktuelle Wizard-Modul

		public void Start( Talrovel.Schemagenerator.Modul nModul )
		{
			m_bIgnoreEvents = true;

			m_nCurModul = nModul;
			setFormBackColor();

			m_WizDlgResult = Talrovel.Schemagenerator.WizDlgResult.resNone;
			m_nNextPrevPosition = 0;		// die Schrittfolge (vorwärts/rückwärts) im Wizard muß zurückgesetzt weredn
			btnHandler();					// setzt die Buttons selbst

			m_bIgnoreEvents = false;
		}

		#endregion Public Methoden

		#region Eventhandler
		//***************************************************
		// Handlermethod
		//***************************************************
		/// <summary>
		/// btnHandler: setzt die Buttons (prev,next) selbst
		/// </summary>
		/// 
		private void btnHandler()
		{
			//***************************************************
			switch( m_nNextPrevPosition )
			//***************************************************
			{
				case 0:		// Usercontrol mit Strang / Geschöße usw.
					btnPrev.Enabled = false;			// im 0.Schritt ist es nicht sinnvoll rückwärts gehen zu können
					btnNext.Enabled = true;			// im 0.Schritt ist es immer sinnvoll weitergeheen zu können
					panel1.Controls.Clear();
					// The module's integer value picks that module's strands control from the
					// array.
					panel1.Controls.Add( m_dlgStrands[ Convert.ToInt32(m_nCurModul) ] );
					break;
				case 1:		// Usercontrol mit Spalten
					// If the grid is too large, the counter falls back to 0 and the method returns
					// early. The step 0 panel and its buttons stay as they were.
					if( !CheckDimension() )	// Raster-Dimension checken
					{
						m_nNextPrevPosition = 0;
						return;
					}
					btnPrev.Enabled = true;
					btnNext.Enabled = true;			//sinnvoll wenn ein ungespeicherter Stang geneerd worden ist	
					panel1.Controls.Clear();
					panel1.Controls.Add( m_dlgProperty[ Convert.ToInt32(m_nCurModul) ] );
					break;
				case 2:		// Zeichnung wird generiert - OK oder ABBRUCH;	beim OK den Pfad aktualisieren, bzw. die SchemaZeichnung plotten

					// Setting DialogResult before Close makes ShowDialog return OK. m_WizDlgResult
					// tells the caller that the wizard was completed rather than a file opened.
					DialogResult = System.Windows.Forms.DialogResult.OK;
					m_WizDlgResult = WizDlgResult.resOK;
					Close();
					
					break;
			}
		}


		//*****************************
		private bool CheckDimension()
		//*****************************
		{
			int nIndex = Convert.ToInt32(m_nCurModul);

			DlgWizard_Strands dlgStr = m_dlgStrands[nIndex];
			DlgWizard_Floors_Data dlgFlData		= dlgStr.DataFloors; 
			DlgWizard_Strands_Data dlgStrData	=  dlgStr.DataStrands;
			// The grid size is floors times strands. For example, 30 floors and 33 strands give
			// 990, which passes, while 40 floors and 25 strands give 1000, which is rejected.
			decimal decResult = dlgFlData.m_nFloorCountValue * dlgStrData.m_nStrandCountValue;
			string sAnzeige = decResult.ToString();

			if( decResult > 999 )	
			{
				string sMessage = ResString.ZMB_MaxRaster1 + sAnzeige + ResString.ZMB_MaxRaster2;
				MessageBox.Show( sMessage, 
								 ResString.ZMB_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			return true;
		}

		//*****************************
		private void btnCancel_Click(object sender, System.EventArgs e)
		//*****************************
		{
			// Only DialogResult changes here; m_WizDlgResult keeps the value set by Start.
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}

		//********************************************
		private void btnNext_Click(object sender, System.EventArgs e)
		//********************************************
		{
			// The counter never goes past 2, but btnHandler still runs, and at step 2 it closes
			// the dialog.
			if( m_nNextPrevPosition < m_nLastNextPrevPosition )
				m_nNextPrevPosition++;

			btnHandler();
			
		}

		//*********************************************
		private void btnOpenFile_Click(object sender, System.EventArgs e)		// Projekt öffnen
		//*********************************************
		{
			// No file is chosen here; the caller sees resOpenFile and handles the selection
			// itself.
			if( !OverwriteExistingPrj() )
				return;
			DialogResult = System.Windows.Forms.DialogResult.OK;
			m_WizDlgResult = WizDlgResult.resOpenFile;

			Close();
		}

		//*********************************************
		private void btnOpenLastFile_Click(object sender, System.EventArgs e)	// letztes Projekt öffnen
		//*********************************************
		{
			if( !OverwriteExistingPrj() )
				return;

			// The name is read again so the current registry value is used. If that file does not
			// exist, nothing happens and the dialog stays open.
			ReadLastFileNameFromReg();
			if( File.Exists( m_strLastFileName ) )
			{
				DialogResult = System.Windows.Forms.DialogResult.OK;
				m_WizDlgResult = WizDlgResult.resOpenLastFile;

				Close();
			}
		}

		//**************************************
		private bool OverwriteExistingPrj(){
		//**************************************

			if (m_bFirstCall == false){
				// On the first call there is no question. Otherwise, answering No keeps the dialog
				// open.
				if(MessageBox.Show(ResString.ZMB_Overwrite, 
					ResString.ZMB_Wizard, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
					return false;
				}
			}
			return true;
		}

		//**************************************
		private void ReadLastFileNameFromReg()
		//**************************************
		{
			// The field keeps its old value, initially null, when the key or value is missing.
			// File.Exists then returns false, so the last-file button ends up disabled.
			Microsoft.Win32.RegistryKey key = Registry.CurrentUser;
			Microsoft.Win32.RegistryKey rsubkey = key.OpenSubKey( MyGlobals.g_regPath );
			if( rsubkey != null )
			{
				object objTemp = rsubkey.GetValue( MyGlobals.g_regPath_LastFileName );
				if( objTemp != null )
				{
					m_strLastFileName = objTemp.ToString();
				}
			}
		}

		//*****************************
		private void btnPrev_Click_1(object sender, System.EventArgs e)
		//****************************
		{
			// At step 0 a click does nothing; otherwise stepping back to 0 reshows the strands
			// panel through btnHandler.
			if( m_nNextPrevPosition > 0 )
			{
				m_nNextPrevPosition--;
				btnHandler();
			}
		}

		private void setFormBackColor()
		{

			// Only the button panel (Panel2) is coloured. Module values not listed fall to the
			// default colour.
			Color backColor = new Color();
			switch( m_nCurModul ){
				case Modul.TW:		backColor = Color.FromArgb(0,159,0);	 
					break;
				case Modul.AW:		backColor = Color.FromArgb(127,63,0);	 
					break;
				case Modul.HZ:		backColor = Color.FromArgb(0,0,255);	 
					break;
				case Modul.NG:		backColor = Color.FromArgb(170,159,0);	 
					break;
				default:			backColor = Color.FromArgb(0,192,0);	 
					break;
			}
			splitContainer1.Panel2.BackColor = backColor;
		}

		#endregion Eventhandler

		private void DlgWizard_Load(object sender, EventArgs e)
		{
			// The tooltip text is fixed when the form loads, using the name read in the
			// constructor. InitialDelay is given in milliseconds.
			m_myToolTip = new ToolTip();
			m_myToolTip.ShowAlways = true;
			m_myToolTip.SetToolTip( btnOpenLastFile, m_strLastFileName );
			m_myToolTip.InitialDelay = 2;
			m_myToolTip.UseFading = false;
		}

		

		private void DlgWizard_Shown(object sender, EventArgs e)
		{
			// This runs each time the form is shown, so the button states follow the current file
			// and the FirstCall setting.
			if (File.Exists(m_strLastFileName))
			{
				btnOpenLastFile.Enabled = true;
			}
			else
			{
				btnOpenLastFile.Enabled = false;
			}
			if (m_bFirstCall)
			{
				btnCancel.Enabled = false;
			}
			else
			{
				btnCancel.Enabled = true;
			}

		}

		private void btnOpenLastFile_MouseMove(object sender, MouseEventArgs e)
		{
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			// At step 0 every listed module shares one help page, and at step 1 each module has
			// its own page. Module values not listed show no help.
			switch (m_nCurModul)
			{
				case Modul.TW:
					if (m_nNextPrevPosition == 0)
					{
						Help.ShowHelp(this, MyGlobals.g_strHelpPath, "Panels\\Abfrage1.htm");
					}
					else
					{
						Help.ShowHelp(this, MyGlobals.g_strHelpPath, "Panels\\Abfrage_TW.htm");
					}
					break;
				case Modul.AW:
					if (m_nNextPrevPosition == 0)
					{
						Help.ShowHelp(this, MyGlobals.g_strHelpPath, "Panels\\Abfrage1.htm");
					}
					else
					{
					Help.ShowHelp(this, MyGlobals.g_strHelpPath, "Panels\\Abfrage_AW.htm");
					}
					break;
				case Modul.HZ:
					if (m_nNextPrevPosition == 0)
					{
						Help.ShowHelp(this, MyGlobals.g_strHelpPath, "Panels\\Abfrage1.htm");
					}
					else
					{
						Help.ShowHelp(this, MyGlobals.g_strHelpPath, "Panels\\Abfrage_HZ.htm");
					}
					break;
				case Modul.NG:
					if (m_nNextPrevPosition == 0)
					{
						Help.ShowHelp(this, MyGlobals.g_strHelpPath, "Panels\\Abfrage1.htm");
					}
					else
					{
						Help.ShowHelp(this, MyGlobals.g_strHelpPath, "Panels\\Abfrage_NG.htm");
					}
					break;

			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// AcceptButton makes Enter act as Next. With ControlBox off, the form can only be closed
		/// through its buttons, and layout and texts come from the resources.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgWizard));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnHelp = new System.Windows.Forms.Button();
			this.btnOpenLastFile = new System.Windows.Forms.Button();
			this.btnOpenFile = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnPrev = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer1.Panel1.Controls.Add(this.panel1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer1.Panel2.Controls.Add(this.btnHelp);
			this.splitContainer1.Panel2.Controls.Add(this.btnOpenLastFile);
			this.splitContainer1.Panel2.Controls.Add(this.btnOpenFile);
			this.splitContainer1.Panel2.Controls.Add(this.btnCancel);
			this.splitContainer1.Panel2.Controls.Add(this.btnPrev);
			this.splitContainer1.Panel2.Controls.Add(this.btnNext);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// btnHelp
			// 
			this.btnHelp.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.UseVisualStyleBackColor = false;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnOpenLastFile
			// 
			resources.ApplyResources(this.btnOpenLastFile, "btnOpenLastFile");
			this.btnOpenLastFile.BackColor = System.Drawing.SystemColors.Control;
			this.btnOpenLastFile.Name = "btnOpenLastFile";
			this.btnOpenLastFile.UseVisualStyleBackColor = false;
			this.btnOpenLastFile.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnOpenLastFile_MouseMove);
			this.btnOpenLastFile.Click += new System.EventHandler(this.btnOpenLastFile_Click);
			// 
			// btnOpenFile
			// 
			resources.ApplyResources(this.btnOpenFile, "btnOpenFile");
			this.btnOpenFile.BackColor = System.Drawing.SystemColors.Control;
			this.btnOpenFile.Name = "btnOpenFile";
			this.btnOpenFile.UseVisualStyleBackColor = false;
			this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnPrev
			// 
			resources.ApplyResources(this.btnPrev, "btnPrev");
			this.btnPrev.BackColor = System.Drawing.SystemColors.Control;
			this.btnPrev.Name = "btnPrev";
			this.btnPrev.UseVisualStyleBackColor = false;
			this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click_1);
			// 
			// btnNext
			// 
			resources.ApplyResources(this.btnNext, "btnNext");
			this.btnNext.BackColor = System.Drawing.SystemColors.Control;
			this.btnNext.Name = "btnNext";
			this.btnNext.UseVisualStyleBackColor = false;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// DlgWizard
			// 
			this.AcceptButton = this.btnNext;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ControlBox = false;
			this.Controls.Add(this.splitContainer1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgWizard";
			this.ShowIcon = false;
			this.Load += new System.EventHandler(this.DlgWizard_Load);
			this.Shown += new System.EventHandler(this.DlgWizard_Shown);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
