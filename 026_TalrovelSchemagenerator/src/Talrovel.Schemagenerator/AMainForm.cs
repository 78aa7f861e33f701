/*
 * Hosts the main window of a scheme editor. The constructor reads the launch arguments, the
 * registry, an INI file and the user settings into static MyGlobals fields, then builds one
 * property control and one strand page per module, and hands all of them to a shared wizard. On
 * load the wizard runs, and a new, opened or last-used scheme goes to Handler_AMainForm, which
 * owns the document and receives every drop and command this form forwards. Property data is
 * pushed to the handler before each save or transfer. A transfer closes the form through a flag
 * that skips the close confirmation.
 */
using Talrovel.ClassicPipeWork;
using Talrovel.UniversalPipeWork;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Ixrafen.Tools;

namespace Talrovel.Schemagenerator
{
	public class AMainForm : Form, IDropReceiver, ICommandReceiver
	{
		private const int WM_IMPORTFLOOR = 1114;

		/// <summary>
		/// Instance created in the constructor; the globals this form reads and writes are the
		/// static members of MyGlobals.
		/// </summary>
		private MyGlobals g_global;

		/// <summary>
		/// Owns the scheme document and the strand collections, and most menu and button actions
		/// delegate to it. It is created after InitializeComponent because its constructor takes
		/// the four child controls.
		/// </summary>
		private Handler_AMainForm m_handlerMainForm;

		/// <summary>
		/// One strand/floor wizard page per module index, passed to m_dlgWizard in the constructor
		/// and snapshotted and restored by startWizard.
		/// </summary>
		private DlgWizard_Strands[] m_dlgStrands;

		/// <summary>
		/// The four property controls as UserControl, in the fixed order TW, AW, HZ, NG;
		/// ShowPropertyDlg picks a page by that index.
		/// </summary>
		private UserControl[] m_dlgProp;

		/// <summary>
		/// Typed references to the same controls held in m_dlgProp, used to read and write each
		/// module's property data.
		/// </summary>
		private DlgWizard_PropTW m_dlgPropTW;

		private DlgWizard_PropAW m_dlgPropAW;

		private DlgWizard_PropHZ m_dlgPropHZ;

		private DlgWizard_PropNG m_dlgPropNG;

		private DlgWizard m_dlgWizard;

		/// <summary>
		/// Preview strand collections, one per module. startWizard rebuilds them on every call and
		/// InitPreview hands them to the property controls.
		/// </summary>
		private Handler_StrandCollection[] m_hSCArray;

		/// <summary>
		/// Shared by all four preview collections; holds each property control's m_dataProp so a
		/// preview can read every module's settings.
		/// </summary>
		private DlgWizard_Prop_Data_Base[] m_SCDataPropArray;

		/// <summary>
		/// Same role as m_SCDataPropArray, but for the handler's strand collections (see InitProp);
		/// it holds the same four objects.
		/// </summary>
		private DlgWizard_Prop_Data_Base[] m_SCDataArray;

		/// <summary>
		/// Number of modules, and the size of every per-module array. ShowPropertyDlg, InitPreview
		/// and InitProp use the indices 0 to 3 directly, so changing this value alone would leave
		/// them out of step.
		/// </summary>
		private static readonly int m_nMaxIndex = 4;

		/// <summary>
		/// Set while a transfer closes the form, so that OnFormClosing skips the confirmation. It
		/// is reset to false whenever the transfer or its save fails.
		/// </summary>
		private bool _isUserClosing;

		private IContainer components;

		private StatusStrip statusStrip1;

		private SplitContainer splitContainer1;

		private SplitContainer splitContainer2;

		private SplitContainer splitContainer3;

		private SplitContainer splitContainer4;

		private SplitContainer splitContainer5;

		private Ctr_Object ctr_Object1;

		private Ctr_Floor ctr_Floor1;

		private Ctr_StrandCollection ctr_Strands1;

		private Ctr_Trash ctr_Trash1;

		private OpenFileDialog openFloorDialog;

		private SaveFileDialog saveFloorDialog;

		private OpenFileDialog openFileDialog1;

		private SaveFileDialog saveFileDialog1;

		private ToolStripStatusLabel toolStripStatusLabel1;

		private MenuStrip menuStrip1;

		private ToolStripMenuItem fileTSM;

		private ToolStripMenuItem file_TSM_New;

		private ToolStripMenuItem file_TSM_Open;

		private ToolStripMenuItem file_TSM_Save;

		private ToolStripMenuItem file_TSM_SaveAs;

		private ToolStripMenuItem file_TSM_Exit;

		private ToolStripMenuItem help_TSM;

		private ToolStripMenuItem help_TSM_1;

		private ToolStripMenuItem help_TSM_2;

		private Button btnNew;

		private HelpProvider helpProvider1;

		private Button button1;

		private Button button2;

		private Button button3;

		private Button button4;

		private Button btnNewWizard;

		private ToolStrip TS_Btn_Main;

		private ToolStripButton TS_Btn_Open;

		private ToolStripButton TS_Btn_Save;

		private ToolStripButton TS_Btn_Help;

		private Button btnProperty;

		private ToolStripMenuItem hinweiseAnzeigenToolStripMenuItem;

		private ToolStripMenuItem hinweisTeilstreckendatenAnzeigenToolStripMenuItem;

		/// <summary>
		/// strModul must be a decimal integer, because int.Parse throws otherwise. strPath must
		/// contain a backslash, because everything after the last one is cut off to get the dialog
		/// directory. The globals and the UI culture are set before InitializeComponent, so the
		/// localized resources load in the chosen language.
		/// </summary>
		public AMainForm(string strPath, string strModul, string strManufacturer, string strSymbolPath, string strApplicationPath)
		{
			MyGlobals.g_AMainForm = this;
			int num = int.Parse(strModul);

			MyGlobals.g_strSymbolPath = strSymbolPath;
			MyGlobals.g_startType = MyGlobals.StartType.ST_CAD;
			RegistryKey localMachine = Registry.LocalMachine;
			// The registry install path is used for help only if the help file exists there;
			// otherwise a subfolder of the startup directory is used.
			RegistryKey registryKey = localMachine.OpenSubKey(MyGlobals.g_regPathDPNI);
			bool flag = false;
			if (registryKey != null)
			{
				object value = registryKey.GetValue("Path");
				// Plain string concatenation, so the registry value must already end with a path
				// separator for the file to be found.
				if (value != null && File.Exists(value.ToString() + ResString.strHelpFile))
				{
					MyGlobals.g_strHelpPath = value.ToString() + ResString.strHelpFile;
					flag = true;
				}
			}
			if (!flag)
			{
				MyGlobals.g_strHelpPath = Path.Combine(Application.StartupPath, "TalrovelCalculation", ResString.strHelpFile);
			}
			MyGlobals.g_strApplicationPath = strApplicationPath;
			// Upper-cased before the comparison, so a lower-case code such as "den" also enables
			// the inliner. Any code other than the three listed disables it.
			MyGlobals.g_strManufacturer = strManufacturer.ToUpper();
			if (MyGlobals.g_strManufacturer != "DEN"
				&& MyGlobals.g_strManufacturer != "GEB"
				&& MyGlobals.g_strManufacturer != "KEM")
			{
				MyGlobals.g_bInlinerEnable = false;
			}
			else
			{
				MyGlobals.g_bInlinerEnable = true;
			}
			m_SCDataPropArray = new DlgWizard_Prop_Data_Base[AMainForm.m_nMaxIndex];
			m_SCDataArray = new DlgWizard_Prop_Data_Base[AMainForm.m_nMaxIndex];
			m_hSCArray = new Handler_StrandCollection[AMainForm.m_nMaxIndex];
			// Codes 1, 2, 3 and 6 select TW, AW, HZ and NG. Any other number, for example 4 or 5,
			// falls back to TW.
			switch (num)
			{
				case 1:
					MyGlobals.g_startModul = Modul.TW;
					break;
				case 2:
					MyGlobals.g_startModul = Modul.AW;
					break;
				case 3:
					MyGlobals.g_startModul = Modul.HZ;
					break;
				case 6:
					MyGlobals.g_startModul = Modul.NG;
					break;
				default:
					MyGlobals.g_startModul = Modul.TW;
					break;
			}
			// An INI file next to the executable may set LANG. Only "E" switches the UI culture to
			// English; the default "D" and any other value keep the current culture.
			string path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Talrovel32.ini");
			if (File.Exists(path))
			{
				IniReader iniReader = new IniReader(path);
				MyGlobals.g_strLanguage = iniReader.ReadString("Global", "LANG", "D");
				if (MyGlobals.g_strLanguage == "E")
				{
					Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
				}
			}
			InitializeComponent();
			helpProvider1.HelpNamespace = MyGlobals.g_strHelpPath;
			button1.Visible = false;
			button2.Visible = false;
			button3.Visible = false;
			g_global = new MyGlobals();
			m_handlerMainForm = new Handler_AMainForm(this, ctr_Object1, ctr_Floor1, ctr_Strands1, ctr_Trash1);
			// Strips the file name: "C:\proj\a.dat" becomes "C:\proj". Without any backslash
			// LastIndexOf returns -1 and Remove throws.
			int num2 = strPath.LastIndexOf("\\");
			strPath = strPath.Remove(num2);
			saveFileDialog1.Filter = "Schemagenerator-Dateien (*.sg2)|*.sg2|Alle Dateien (*.*)|*.*";
			// The scheme open and save dialogs later replace this directory with the Documents
			// subfolder from CreateOrGetInitialDirectory; the floor dialogs keep it.
			saveFileDialog1.InitialDirectory = strPath;
			saveFileDialog1.FileName = "schema.sg2";
			openFileDialog1.Filter = "Schemagenerator-Dateien (*.sg2)|*.sg2|Alle Dateien (*.*)|*.*";
			openFileDialog1.InitialDirectory = strPath;
			saveFloorDialog.Filter = "Schemagenerator-Etage (*.sgf)|*.sgf|Alle Dateien (*.*)|*.*";
			saveFloorDialog.InitialDirectory = strPath;
			saveFloorDialog.FileName = "etage.sgf";
			openFloorDialog.Filter = "Schemagenerator-Etage (*.sgf)|*.sgf|Alle Dateien (*.*)|*.*";
			openFloorDialog.InitialDirectory = strPath;
			m_dlgProp = new UserControl[AMainForm.m_nMaxIndex];
			m_dlgPropTW = new DlgWizard_PropTW();
			m_dlgPropAW = new DlgWizard_PropAW();
			m_dlgPropHZ = new DlgWizard_PropHZ();
			m_dlgPropNG = new DlgWizard_PropNG();
			m_dlgProp[0] = m_dlgPropTW;
			m_dlgProp[1] = m_dlgPropAW;
			m_dlgProp[2] = m_dlgPropHZ;
			m_dlgProp[3] = m_dlgPropNG;
			// Each module gets its own strand page, so floors and strands entered in the wizard
			// are kept per module.
			m_dlgStrands = new DlgWizard_Strands[AMainForm.m_nMaxIndex];
			for (int i = 0; i < AMainForm.m_nMaxIndex; i++)
			{
				m_dlgStrands[i] = new DlgWizard_Strands();
			}
			m_dlgWizard = new DlgWizard(m_dlgStrands, m_dlgProp);
			// Menu check marks are restored from the saved user settings that
			// HinweiseDimensionAnzeigen and HinweiseTeilstreckenAnzeigen persist.
			hinweiseAnzeigenToolStripMenuItem.Checked = Talrovel.Schemagenerator.Properties.Settings.Default.ShowDimDlg;
			hinweisTeilstreckendatenAnzeigenToolStripMenuItem.Checked = Talrovel.Schemagenerator.Properties.Settings.Default.ShowTSDlg;
		}

		/// <summary>
		/// Overrides the ST_CAD start type set in the constructor; setButtonTransferText reads it
		/// to choose the transfer caption.
		/// </summary>
		public void setStartType(MyGlobals.StartType startType)
		{
			MyGlobals.g_startType = startType;
		}

		/// <summary>
		/// Repeats startWizard until it returns true, setting FirstCall before each attempt. A
		/// cancelled wizard also returns true, so only a confirmed choice whose file fails to open
		/// loops again. FirstCall is cleared afterwards, so starts from the menu or buttons run
		/// with it false.
		/// </summary>
		private void Form1_Load(object sender, EventArgs e)
		{
			for (bool flag = false; !flag; flag = startWizard())
			{
				m_dlgWizard.FirstCall = true;
			}
			m_dlgWizard.FirstCall = false;
		}

		public GridType GetHandlerGridType()
		{
			return m_handlerMainForm.GetHandlerGridType();
		}

		public Modul GetModul()
		{
			return m_handlerMainForm.GetCurrentModul();
		}

		/// <summary>
		/// Returns false when the user cancels or OpenFile fails. The dialog always starts in the
		/// Documents subfolder.
		/// </summary>
		private bool OpenFileDlg()
		{
			openFileDialog1.InitialDirectory = CreateOrGetInitialDirectory();
			DialogResult dialogResult = openFileDialog1.ShowDialog();
			return dialogResult == DialogResult.OK && OpenFile(openFileDialog1.FileName);
		}

		/// <summary>
		/// Loads a scheme XML whose root "project" names a Modul in its cur_trade attribute. If
		/// that matches the current module, the document goes straight to the handler. For TW/AW
		/// mismatches the user may accept a conversion that copies one trade's data into the other.
		/// Any other mismatch, parse error or refusal returns false before the handler is touched.
		/// </summary>
		public bool OpenFile(string strFileName)
		{
			XmlDocument xmlDocument = new XmlDocument();
			// With no resolver, external DTDs and entities referenced by the file are not fetched
			// while loading.
			xmlDocument.XmlResolver = null;
			try
			{
				xmlDocument.Load(strFileName);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return false;
			}
			// A missing "project" root or cur_trade attribute makes the attribute access throw
			// inside the try below, and that exception's message is shown.
			XmlNode xmlNode = xmlDocument.SelectSingleNode("project");
			Modul modul;
			try
			{
				modul = (Modul)Enum.Parse(typeof(Modul), xmlNode.Attributes["cur_trade"].Value);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return false;
			}
			Modul modul2 = GetModul();
			if (modul2 != modul)
			{
				// The editor is in TW and the file is an AW scheme. The AW trade's data replaces
				// the TW trade's data and cur_trade becomes TW, so the file opens in TW carrying
				// the AW content.
				if (modul2 == Modul.TW && modul == Modul.AW)
				{
					if (MessageBox.Show(ResString.ZMB_LoadInfo, ResString.ZMB_Information, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
					{
						XmlNode xmlNode2 = xmlDocument.SelectSingleNode("project");
						xmlNode2.Attributes["cur_trade"].Value = Modul.TW.ToString();
						XmlNode xmlNode3 = null;
						XmlNode xmlNode4 = null;
						// This Enum.Parse is outside a try, so a trade with a missing or unknown
						// modul attribute throws out of OpenFile. If two trades name the same
						// module, the later one is used.
						foreach (XmlNode xmlNode5 in xmlDocument.SelectNodes("project/trade"))
						{
							Modul modul3 = (Modul)Enum.Parse(typeof(Modul), xmlNode5.Attributes["modul"].Value);
							if (modul3 == Modul.AW)
							{
								xmlNode3 = xmlNode5;
							}
							if (modul3 == Modul.TW)
							{
								xmlNode4 = xmlNode5;
							}
						}
						// Both trades must exist; if either is missing the file is rejected.
						if (xmlNode3 != null && xmlNode4 != null)
						{
							XmlNode node = xmlNode3.SelectSingleNode("building_data");
							XmlNode node2 = xmlNode3.SelectSingleNode("floor_modul");
							XmlNode node3 = xmlNode3.SelectSingleNode("strand_modul");
							XmlNode oldChild = xmlNode4.SelectSingleNode("building_data");
							XmlNode oldChild2 = xmlNode4.SelectSingleNode("floor_modul");
							XmlNode oldChild3 = xmlNode4.SelectSingleNode("strand_modul");
							// The old children are removed before the clones are appended, so the
							// trade ends up with exactly one of each, placed after any other
							// children.
							xmlNode4.RemoveChild(oldChild);
							xmlNode4.RemoveChild(oldChild2);
							xmlNode4.RemoveChild(oldChild3);
							xmlNode4.AppendChild(node.Clone());
							xmlNode4.AppendChild(node2.Clone());
							xmlNode4.AppendChild(node3.Clone());
							xmlNode4.Attributes["modul"].Value = Modul.TW.ToString();
							// AppendChild of a node already in the tree moves it, so the updated
							// trade becomes the last child of project.
							xmlNode2.AppendChild(xmlNode4);
						}
						else
						{
							return false;
						}
					}
					else
					{
						return false;
					}
				}
				else if (modul2 == Modul.AW && modul == Modul.TW)
				{
					if (MessageBox.Show(ResString.ZMB_LoadInfoAW, ResString.ZMB_Information, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
					{
						XmlNode xmlNode6 = xmlDocument.SelectSingleNode("project");
						xmlNode6.Attributes["cur_trade"].Value = Modul.AW.ToString();
						XmlNode xmlNode7 = null;
						XmlNode xmlNode8 = null;
						foreach (XmlNode xmlNode9 in xmlDocument.SelectNodes("project/trade"))
						{
							Modul modul4 = (Modul)Enum.Parse(typeof(Modul), xmlNode9.Attributes["modul"].Value);
							if (modul4 == Modul.AW)
							{
								xmlNode7 = xmlNode9;
							}
							if (modul4 == Modul.TW)
							{
								xmlNode8 = xmlNode9;
							}
						}
						if (xmlNode7 != null && xmlNode8 != null)
						{
							XmlNode node4 = xmlNode8.SelectSingleNode("building_data");
							XmlNode node5 = xmlNode8.SelectSingleNode("floor_modul");
							XmlNode node6 = xmlNode8.SelectSingleNode("strand_modul");
							XmlNode oldChild4 = xmlNode7.SelectSingleNode("building_data");
							XmlNode oldChild5 = xmlNode7.SelectSingleNode("floor_modul");
							XmlNode oldChild6 = xmlNode7.SelectSingleNode("strand_modul");
							xmlNode7.RemoveChild(oldChild4);
							xmlNode7.RemoveChild(oldChild5);
							xmlNode7.RemoveChild(oldChild6);
							xmlNode7.AppendChild(node4.Clone());
							xmlNode7.AppendChild(node5.Clone());
							xmlNode7.AppendChild(node6.Clone());
							xmlNode7.Attributes["modul"].Value = Modul.AW.ToString();
							xmlNode6.AppendChild(xmlNode7);
						}
						else
						{
							return false;
						}
					}
					else
					{
						return false;
					}
				}
				else
				{
					// Any other pairing cannot be converted, so both module names are shown and
					// loading stops.
					string text = string.Format(ResString.ZMB_LoadInfoStop, modul2.ToString(), modul.ToString());
					MessageBox.Show(text, ResString.ZMB_Achtung, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}
			}
			// Reached only with a matching or converted document. The file name is recorded, not
			// flagged as new, before the handler rebuilds its state from the XML and the four
			// property controls.
			m_handlerMainForm.setFileName(strFileName, false);
			m_handlerMainForm.XML_Load(xmlDocument, m_dlgPropTW, m_dlgPropAW, m_dlgPropHZ, m_dlgPropNG);
			return true;
		}

		/// <summary>
		/// The handler is notified even when the sender or receiver is null. The status bar changes
		/// only when both exist, for example to "Drag X and Drop to Y" built from their owner
		/// types.
		/// </summary>
		public void OnReceiveDrop(GraphicObject_Base graphicObjectSender, GraphicObject_Base graphicObjectReceiver)
		{
			m_handlerMainForm.OnReceiveDrop(graphicObjectSender, graphicObjectReceiver);
			if (graphicObjectSender != null && graphicObjectReceiver != null)
			{
				string text = "Drag " + graphicObjectSender.OwnerType.ToString() + " and Drop to " + graphicObjectReceiver.OwnerType.ToString();
				toolStripStatusLabel1.Text = text;
			}
		}

		public void OnReceiveCommand(Command cmd, int nData1, int nData2)
		{
			m_handlerMainForm.OnReceiveCommand(cmd, nData1, nData2);
		}

		private void file_TSM_New_Click(object sender, EventArgs e)
		{
			startWizard();
		}

		private void file_TSM_Open_Click(object sender, EventArgs e)
		{
			OpenFileDlg();
		}

		/// <summary>
		/// Pushes the property controls' data into the handler first, so the saved file includes
		/// edits made in the property dialogs.
		/// </summary>
		private void file_TSM_Save_Click(object sender, EventArgs e)
		{
			updateHandlerFormPropertyDataFromDialog();
			m_handlerMainForm.saveFile();
		}

		private void file_TSM_SaveAs_Click(object sender, EventArgs e)
		{
			updateHandlerFormPropertyDataFromDialog();
			m_handlerMainForm.saveAsFile();
		}

		private void file_TSM_Exit_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Switches the handler's active module, then resets the strand view's scroll bars for the
		/// collection now shown.
		/// </summary>
		private void gew_TSM_TW_Click(object sender, EventArgs e)
		{
			m_handlerMainForm.Modulhandler(Modul.TW, false, true);
			ctr_Strands1.ResetScrollBars();
		}

		private void gew_TSM_AW_Click(object sender, EventArgs e)
		{
			m_handlerMainForm.Modulhandler(Modul.AW, false, true);
			ctr_Strands1.ResetScrollBars();
		}

		private void gew_TSM_HZ_Click(object sender, EventArgs e)
		{
			m_handlerMainForm.Modulhandler(Modul.HZ, false, true);
			ctr_Strands1.ResetScrollBars();
		}

		private void gew_TSM_TRGI_Click(object sender, EventArgs e)
		{
			m_handlerMainForm.Modulhandler(Modul.NG, false, true);
			ctr_Strands1.ResetScrollBars();
		}

		private void prop_TSM_TW_Click(object sender, EventArgs e)
		{
			ShowPropertyDlg(Modul.TW);
		}

		private void prop_TSM_AW_Click(object sender, EventArgs e)
		{
			ShowPropertyDlg(Modul.AW);
		}

		private void prop_TSM_HZ_Click(object sender, EventArgs e)
		{
			ShowPropertyDlg(Modul.HZ);
		}

		private void prop_TSM_TRGI_Click(object sender, EventArgs e)
		{
			ShowPropertyDlg(Modul.NG);
		}

		private void dend_TSM_TW_Click(object sender, EventArgs e)
		{
		}

		private void dend_TSM_AW_Click(object sender, EventArgs e)
		{
		}

		private void dend_TSM_HZ_Click(object sender, EventArgs e)
		{
		}

		private void dend_TSM_TRGI_Click(object sender, EventArgs e)
		{
		}

		private void help_TSM_1_Click(object sender, EventArgs e)
		{
			m_handlerMainForm.openHelp();
		}

		private void TS_Btn_New_Click(object sender, EventArgs e)
		{
			startWizard();
		}

		private void TS_Btn_Open_Click(object sender, EventArgs e)
		{
			OpenFileDlg();
		}

		private void TS_Btn_Save_Click(object sender, EventArgs e)
		{
			updateHandlerFormPropertyDataFromDialog();
			m_handlerMainForm.saveFile();
		}

		private void TS_Btn_Prop_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Transfer is allowed only when the current module equals the start module, or the pair is
		/// TW/AW in either direction. DlgTransfer decides the rest: OK transfers without saving,
		/// Yes saves to the current file, Retry saves under a new name, and any other result
		/// aborts. Both button4 and btnNew are wired here.
		/// </summary>
		private void btnTransfer_Click(object sender, EventArgs e)
		{
			// Set before the module check, so it stays true even when the transfer is refused or
			// cancelled.
			MyGlobals.g_newExportVersion = true;
			updateHandlerFormPropertyDataFromDialog();
			Modul currentModul = m_handlerMainForm.GetCurrentModul();
			bool flag = false;
			if (currentModul == MyGlobals.g_startModul)
			{
				flag = true;
			}
			else if (currentModul == Modul.TW && MyGlobals.g_startModul == Modul.AW)
			{
				flag = true;
			}
			else if (currentModul == Modul.AW && MyGlobals.g_startModul == Modul.TW)
			{
				flag = true;
			}
			if (flag)
			{
				DlgTransfer dlgTransfer = new DlgTransfer();
				// Cleared before the dialog, so an aborted transfer leaves later closes asking for
				// confirmation.
				_isUserClosing = false;
				switch (dlgTransfer.ShowDialog())
				{
					case DialogResult.OK:
					{
						_isUserClosing = true;
						break;
					}
					case DialogResult.Yes:
					{
						_isUserClosing = true;
						bool flag2 = m_handlerMainForm.saveFile();
						if (!flag2)
						{
							_isUserClosing = false;
							return;
						}
						break;
					}
					case DialogResult.Retry:
					{
						_isUserClosing = true;
						bool flag3 = m_handlerMainForm.saveAsFile();
						if (!flag3)
						{
							_isUserClosing = false;
							return;
						}
						break;
					}
					default:
					{
						return;
					}
				}
				// The dialog is closed and the form repainted, so the window is redrawn without it
				// before the transfer runs.
				dlgTransfer.Close();
				Refresh();
				// Always transfers for the start module, even when the current module is the other
				// one of TW/AW. On success the form closes with _isUserClosing still set, so no
				// prompt appears.
				bool flag4 = m_handlerMainForm.TransferDataToTalrovel(MyGlobals.g_startModul);
				if (flag4)
				{
					Refresh();
					closeApp();
					return;
				}
				_isUserClosing = false;
			}
			else
			{
				MessageBox.Show(ResString.ZMB_NoTransfer);
			}
		}

		private void TS_Btn_Help_Click(object sender, EventArgs e)
		{
			m_handlerMainForm.openHelp();
		}

		/// <summary>
		/// The module argument is not used; the caption depends only on the start type and the
		/// start module.
		/// </summary>
		public void setModulToolStripHook(Modul modul)
		{
			setButtonTransferText();
		}

		/// <summary>
		/// ST_CLASSIC uses the plain transfer texts and any other start type uses the CAD texts. A
		/// module outside the four cases leaves the caption unchanged.
		/// </summary>
		private void setButtonTransferText()
		{
			if (MyGlobals.g_startType == MyGlobals.StartType.ST_CLASSIC)
			{
				switch (MyGlobals.g_startModul)
				{
					case Modul.TW:
						btnNew.Text = ResString.strTransferTW;
						break;
					case Modul.AW:
						btnNew.Text = ResString.strTransferAW;
						break;
					case Modul.HZ:
						btnNew.Text = ResString.strTransferHZ;
						break;
					case Modul.NG:
						btnNew.Text = ResString.strTransferNG;
						break;
				}
			}
			else
			{
				switch (MyGlobals.g_startModul)
				{
					case Modul.TW:
						btnNew.Text = ResString.strCADTransferTW;
						break;
					case Modul.AW:
						btnNew.Text = ResString.strCADTransferAW;
						break;
					case Modul.HZ:
						btnNew.Text = ResString.strCADTransferHZ;
						break;
					case Modul.NG:
						btnNew.Text = ResString.strCADTransferNG;
						break;
				}
			}
		}

		/// <summary>
		/// Returns the chosen path, or null on cancel, so callers must handle null. The directory
		/// is the one derived from strPath in the constructor.
		/// </summary>
		public string ShowSaveFloorDlg()
		{
			string result;
			if (saveFloorDialog.ShowDialog() == DialogResult.OK)
			{
				result = saveFloorDialog.FileName;
			}
			else
			{
				result = null;
			}
			return result;
		}

		public string ShowOpenFloorDlg()
		{
			string result;
			if (openFloorDialog.ShowDialog() == DialogResult.OK)
			{
				result = openFloorDialog.FileName;
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Uses a fixed subfolder of the user's Documents folder. CreateDirectory also creates
		/// missing parent folders on first use.
		/// </summary>
		private string CreateOrGetInitialDirectory()
		{
			string text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Talrovel", "SG");
			bool flag = Directory.Exists(text);
			if (!flag)
			{
				Directory.CreateDirectory(text);
			}
			return text;
		}

		/// <summary>
		/// Returns the chosen scheme path, or null on cancel; it starts in the same Documents
		/// subfolder as the open dialog.
		/// </summary>
		public string ShowSaveFileDlg()
		{
			saveFileDialog1.InitialDirectory = CreateOrGetInitialDirectory();
			string result;
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				result = saveFileDialog1.FileName;
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Copies all four modules' property data into the handler, not just the current module's.
		/// It runs before every save and transfer and after OK in a property dialog.
		/// </summary>
		private void updateHandlerFormPropertyDataFromDialog()
		{
			m_handlerMainForm.setData_PropTW(m_dlgPropTW.DataPropTW);
			m_handlerMainForm.setData_PropAW(m_dlgPropAW.DataPropAW);
			m_handlerMainForm.setData_PropHZ(m_dlgPropHZ.DataPropHZ);
			m_handlerMainForm.setData_PropNG(m_dlgPropNG.DataPropNG);
		}

		/// <summary>
		/// Clones the module's data before showing the dialog, because DlgProperty hosts the same
		/// control and edits it in place. On OK all data is pushed to the handler; any other result
		/// writes the clone back, undoing the edits. Modules outside the four cases do nothing.
		/// </summary>
		public void ShowPropertyDlg(Modul modul)
		{
			switch (modul)
			{
				case Modul.TW:
				{
					DlgWizard_PropTW_Data dlgWizard_PropTW_Data = (DlgWizard_PropTW_Data)m_dlgPropTW.DataPropTW.Clone();
					Form form = new DlgProperty(m_dlgProp[0], Modul.TW);
					if (form.ShowDialog() == DialogResult.OK)
					{
						updateHandlerFormPropertyDataFromDialog();
					}
					else
					{
						m_dlgPropTW.DataPropTW = dlgWizard_PropTW_Data;
					}
					break;
				}
				case Modul.AW:
				{
					DlgWizard_PropAW_Data dlgWizard_PropAW_Data = (DlgWizard_PropAW_Data)m_dlgPropAW.DataPropAW.Clone();
					Form form2 = new DlgProperty(m_dlgProp[1], Modul.AW);
					if (form2.ShowDialog() == DialogResult.OK)
					{
						updateHandlerFormPropertyDataFromDialog();
					}
					else
					{
						m_dlgPropAW.DataPropAW = dlgWizard_PropAW_Data;
					}
					break;
				}
				case Modul.HZ:
				{
					DlgWizard_PropHZ_Data dlgWizard_PropHZ_Data = (DlgWizard_PropHZ_Data)m_dlgPropHZ.DataPropHZ.Clone();
					Form form3 = new DlgProperty(m_dlgProp[2], Modul.HZ);
					if (form3.ShowDialog() == DialogResult.OK)
					{
						updateHandlerFormPropertyDataFromDialog();
					}
					else
					{
						m_dlgPropHZ.DataPropHZ = dlgWizard_PropHZ_Data;
					}
					break;
				}
				case Modul.NG:
				{
					DlgWizard_PropNG_Data dlgWizard_PropNG_Data = (DlgWizard_PropNG_Data)m_dlgPropNG.DataPropNG.Clone();
					Form form4 = new DlgProperty(m_dlgProp[3], Modul.NG);
					if (form4.ShowDialog() == DialogResult.OK)
					{
						updateHandlerFormPropertyDataFromDialog();
					}
					else
					{
						m_dlgPropNG.DataPropNG = dlgWizard_PropNG_Data;
					}
					break;
				}
			}
		}

		public void ShowCurrentPropertyDlg()
		{
			ShowPropertyDlg(m_handlerMainForm.GetCurrentModul());
		}

		public void setCaptuteText(string strText)
		{
			Text = strText;
		}

		/// <summary>
		/// Reverse of updateHandlerFormPropertyDataFromDialog: loads the floors and strands for
		/// each index, and the four property sets, from the given handler into the dialogs.
		/// </summary>
		private void updateDialogDataFromHandlerPropertyData(Handler_AMainForm objHandler_AMainForm)
		{
			for (int i = 0; i < AMainForm.m_nMaxIndex; i++)
			{
				m_dlgStrands[i].DataFloors = objHandler_AMainForm.getData_Floors(i);
				m_dlgStrands[i].DataStrands = objHandler_AMainForm.getData_Strands(i);
			}
			m_dlgPropTW.DataPropTW = objHandler_AMainForm.getData_PropTW();
			m_dlgPropAW.DataPropAW = objHandler_AMainForm.getData_PropAW();
			m_dlgPropHZ.DataPropHZ = objHandler_AMainForm.getData_PropHZ();
			m_dlgPropNG.DataPropNG = objHandler_AMainForm.getData_PropNG();
		}

		/// <summary>
		/// Builds the handler's document from the wizard pages and property controls. It then
		/// records an empty file name with the new flag set and refreshes the caption.
		/// </summary>
		private void BuildNewScheme()
		{
			m_handlerMainForm.Load(m_dlgStrands, m_dlgPropTW, m_dlgPropAW, m_dlgPropHZ, m_dlgPropNG);
			m_handlerMainForm.setFileName("", true);
			m_handlerMainForm.SetCaptureText();
		}

		/// <summary>
		/// Needs m_hSCArray to be filled by startWizard first. Only references are stored, so if a
		/// control later receives a new m_dataProp object, these arrays still point at the old one
		/// until this runs again.
		/// </summary>
		private void InitPreview()
		{
			m_SCDataPropArray[0] = m_dlgPropTW.m_dataProp;
			m_SCDataPropArray[1] = m_dlgPropAW.m_dataProp;
			m_SCDataPropArray[2] = m_dlgPropHZ.m_dataProp;
			m_SCDataPropArray[3] = m_dlgPropNG.m_dataProp;
			m_hSCArray[0].m_dataPropArray = m_SCDataPropArray;
			m_hSCArray[1].m_dataPropArray = m_SCDataPropArray;
			m_hSCArray[2].m_dataPropArray = m_SCDataPropArray;
			m_hSCArray[3].m_dataPropArray = m_SCDataPropArray;
			m_dlgPropTW.setPreviewStrandCollection(m_hSCArray[0]);
			m_dlgPropAW.setPreviewStrandCollection(m_hSCArray[1]);
			m_dlgPropHZ.setPreviewStrandCollection(m_hSCArray[2]);
			m_dlgPropNG.setPreviewStrandCollection(m_hSCArray[3]);
		}

		/// <summary>
		/// Gives the handler's four strand collections the same property objects, so those
		/// collections must already exist in the handler.
		/// </summary>
		private void InitProp()
		{
			m_SCDataArray[0] = m_dlgPropTW.m_dataProp;
			m_SCDataArray[1] = m_dlgPropAW.m_dataProp;
			m_SCDataArray[2] = m_dlgPropHZ.m_dataProp;
			m_SCDataArray[3] = m_dlgPropNG.m_dataProp;
			m_handlerMainForm.m_handler_StrandCollection[0].m_dataPropArray = m_SCDataArray;
			m_handlerMainForm.m_handler_StrandCollection[1].m_dataPropArray = m_SCDataArray;
			m_handlerMainForm.m_handler_StrandCollection[2].m_dataPropArray = m_SCDataArray;
			m_handlerMainForm.m_handler_StrandCollection[3].m_dataPropArray = m_SCDataArray;
		}

		/// <summary>
		/// Rebuilds the preview collections, shows the wizard and acts on its choice. Returns true
		/// after a successful open, last-file open or new scheme, and also on cancel, after
		/// restoring all floor, strand and property data from clones. Returns false when OK was
		/// chosen but opening failed or the result matched none of the cases; the data is then not
		/// restored.
		/// </summary>
		private bool startWizard()
		{
			// Start runs before the snapshot, so any state it sets is part of what a cancel
			// restores.
			m_dlgWizard.Start(m_handlerMainForm.GetCurrentModul());
			DlgWizard_Floors_Data[] array = new DlgWizard_Floors_Data[AMainForm.m_nMaxIndex];
			DlgWizard_Strands_Data[] array2 = new DlgWizard_Strands_Data[AMainForm.m_nMaxIndex];
			for (int i = 0; i < AMainForm.m_nMaxIndex; i++)
			{
				array[i] = (DlgWizard_Floors_Data)m_dlgStrands[i].DataFloors.Clone();
				array2[i] = (DlgWizard_Strands_Data)m_dlgStrands[i].DataStrands.Clone();
			}
			DlgWizard_PropTW_Data dlgWizard_PropTW_Data = (DlgWizard_PropTW_Data)m_dlgPropTW.DataPropTW.Clone();
			DlgWizard_PropAW_Data dlgWizard_PropAW_Data = (DlgWizard_PropAW_Data)m_dlgPropAW.DataPropAW.Clone();
			DlgWizard_PropHZ_Data dlgWizard_PropHZ_Data = (DlgWizard_PropHZ_Data)m_dlgPropHZ.DataPropHZ.Clone();
			DlgWizard_PropNG_Data dlgWizard_PropNG_Data = (DlgWizard_PropNG_Data)m_dlgPropNG.DataPropNG.Clone();
			// Covers TW to NG inclusive and stores each collection at index (int)modul, so these
			// module values must map to 0 to 3 to fit m_nMaxIndex.
			for (Modul modul = Modul.TW; modul <= Modul.NG; modul++)
			{
				m_hSCArray[(int)modul] = m_handlerMainForm.BuildPreviewStrandCollections(modul, m_dlgPropTW.m_dataProp, m_dlgPropAW.m_dataProp, m_dlgPropHZ.m_dataProp, m_dlgPropNG.m_dataProp);
			}
			// Wired before ShowDialog, so the property controls have their preview collections
			// while the wizard is open.
			InitPreview();
			if (m_dlgWizard.ShowDialog() == DialogResult.OK)
			{
				switch (m_dlgWizard.WizDlgResult)
				{
					case WizDlgResult.resOpenFile:
						if (OpenFileDlg())
						{
							InitPreview();
							InitProp();
							return true;
						}
						break;
					case WizDlgResult.resOpenLastFile:
						if (OpenFile(m_dlgWizard.LastFileName))
						{
							InitPreview();
							InitProp();
							return true;
						}
						break;
					case WizDlgResult.resOK:
						BuildNewScheme();
						InitPreview();
						InitProp();
						return true;
				}
				return false;
			}
			// Cancel path: the clones taken before ShowDialog replace whatever the wizard pages
			// changed.
			for (int i = 0; i < AMainForm.m_nMaxIndex; i++)
			{
				m_dlgStrands[i].DataFloors = array[i];
				m_dlgStrands[i].DataStrands = array2[i];
			}
			m_dlgPropTW.DataPropTW = dlgWizard_PropTW_Data;
			m_dlgPropAW.DataPropAW = dlgWizard_PropAW_Data;
			m_dlgPropHZ.DataPropHZ = dlgWizard_PropHZ_Data;
			m_dlgPropNG.DataPropNG = dlgWizard_PropNG_Data;
			return true;
		}

		private void TS_Btn_Preview_Click(object sender, EventArgs e)
		{
			m_handlerMainForm.openPreview();
		}

		private void ctr_Floor1_Load(object sender, EventArgs e)
		{
		}

		private void help_TSM_2_Click(object sender, EventArgs e)
		{
			DlgAboutBox dlgAboutBox = new DlgAboutBox();
			dlgAboutBox.ShowDialog();
		}

		public void closeApp()
		{
			Close();
		}

		/// <summary>
		/// Opens the module's overview page in the help file; any other module opens the help file
		/// at its default page.
		/// </summary>
		public void ShowHelp()
		{
			switch (m_handlerMainForm.GetCurrentModul())
			{
				case Modul.TW:
					Help.ShowHelp(this, MyGlobals.g_strHelpPath, "Panels\\Uebersicht_TW.htm");
					break;
				case Modul.AW:
					Help.ShowHelp(this, MyGlobals.g_strHelpPath, "Panels\\Uebersicht_AW.htm");
					break;
				case Modul.HZ:
					Help.ShowHelp(this, MyGlobals.g_strHelpPath, "Panels\\Uebersicht_HZ.htm");
					break;
				case Modul.NG:
					Help.ShowHelp(this, MyGlobals.g_strHelpPath, "Panels\\Uebersicht_NG.htm");
					break;
				default:
					Help.ShowHelp(this, MyGlobals.g_strHelpPath);
					break;
			}
		}

		/// <summary>
		/// button1 to button3 are hidden in the constructor, so these handlers run only if that
		/// visibility changes.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			m_handlerMainForm.ImportFloor(0);
		}

		private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
		}

		private void button2_Click(object sender, EventArgs e)
		{
			m_handlerMainForm.DebugTest(1);
		}

		private void button3_Click(object sender, EventArgs e)
		{
			m_handlerMainForm.DebugTest(2);
		}

		/// <summary>
		/// Returns null before the constructor has created the handler.
		/// </summary>
		public CPWDocument GetCPWDoc()
		{
			CPWDocument result;
			if (m_handlerMainForm != null)
			{
				result = m_handlerMainForm.m_cpwDoc;
			}
			else
			{
				result = null;
			}
			return result;
		}

		public UPWDocument GetUPWDoc()
		{
			UPWDocument result;
			if (m_handlerMainForm != null)
			{
				result = m_handlerMainForm.m_upwDoc;
			}
			else
			{
				result = null;
			}
			return result;
		}

		private void btnNewWizard_Click(object sender, EventArgs e)
		{
			startWizard();
		}

		private void openFileDialog1_FileOk(object sender, CancelEventArgs e)
		{
		}

		private void btnProperty_Click(object sender, EventArgs e)
		{
			ShowCurrentPropertyDlg();
		}

		/// <summary>
		/// Keeps the menu check and the stored user setting in step, and saves at once so the
		/// choice survives restarts. It is public, so code outside the menu can call it too.
		/// </summary>
		public void HinweiseDimensionAnzeigen(bool check)
		{
			hinweiseAnzeigenToolStripMenuItem.Checked = check;
			Talrovel.Schemagenerator.Properties.Settings.Default.ShowDimDlg = check;
			Talrovel.Schemagenerator.Properties.Settings.Default.Save();
		}

		public void HinweiseTeilstreckenAnzeigen(bool check)
		{
			hinweisTeilstreckendatenAnzeigenToolStripMenuItem.Checked = check;
			Talrovel.Schemagenerator.Properties.Settings.Default.ShowTSDlg = check;
			Talrovel.Schemagenerator.Properties.Settings.Default.Save();
		}

		/// <summary>
		/// Toggles by passing the negation of the current check state.
		/// </summary>
		private void hinweiseAnzeigenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			HinweiseDimensionAnzeigen(!hinweiseAnzeigenToolStripMenuItem.Checked);
		}

		private void hinweisTeilstreckendatenAnzeigenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			HinweiseTeilstreckenAnzeigen(!hinweisTeilstreckendatenAnzeigenToolStripMenuItem.Checked);
		}

		/// <summary>
		/// Asks for confirmation unless a transfer set _isUserClosing or Windows is shutting down;
		/// answering No cancels the close. base.OnFormClosing runs first, so FormClosing
		/// subscribers see the event before the prompt appears.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (_isUserClosing)
			{
				return;
			}
			if (e.CloseReason == CloseReason.WindowsShutDown)
			{
				return;
			}
			DialogResult dialogResult = MessageBox.Show(this, ResString.ZMB_Schliessen, ResString.ZMB_Achtung, MessageBoxButtons.YesNo);
			if (dialogResult == DialogResult.No)
			{
				e.Cancel = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. splitContainer4 holds the menu and button panel (splitContainer5) and
		/// splitContainer2, which pairs the object/trash split with the floor/strand split. Texts,
		/// sizes and help flags come from the localized resources, so the UI culture must be set
		/// before this runs.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(AMainForm));
			splitContainer1 = new SplitContainer();
			ctr_Floor1 = new Ctr_Floor();
			ctr_Strands1 = new Ctr_StrandCollection();
			splitContainer4 = new SplitContainer();
			splitContainer5 = new SplitContainer();
			menuStrip1 = new MenuStrip();
			fileTSM = new ToolStripMenuItem();
			file_TSM_New = new ToolStripMenuItem();
			file_TSM_Open = new ToolStripMenuItem();
			file_TSM_Save = new ToolStripMenuItem();
			file_TSM_SaveAs = new ToolStripMenuItem();
			file_TSM_Exit = new ToolStripMenuItem();
			help_TSM = new ToolStripMenuItem();
			help_TSM_1 = new ToolStripMenuItem();
			help_TSM_2 = new ToolStripMenuItem();
			hinweiseAnzeigenToolStripMenuItem = new ToolStripMenuItem();
			hinweisTeilstreckendatenAnzeigenToolStripMenuItem = new ToolStripMenuItem();
			button4 = new Button();
			button3 = new Button();
			button2 = new Button();
			button1 = new Button();
			btnProperty = new Button();
			btnNewWizard = new Button();
			btnNew = new Button();
			TS_Btn_Main = new ToolStrip();
			TS_Btn_Open = new ToolStripButton();
			TS_Btn_Save = new ToolStripButton();
			TS_Btn_Help = new ToolStripButton();
			splitContainer2 = new SplitContainer();
			splitContainer3 = new SplitContainer();
			ctr_Object1 = new Ctr_Object();
			ctr_Trash1 = new Ctr_Trash();
			statusStrip1 = new StatusStrip();
			toolStripStatusLabel1 = new ToolStripStatusLabel();
			saveFileDialog1 = new SaveFileDialog();
			openFileDialog1 = new OpenFileDialog();
			openFloorDialog = new OpenFileDialog();
			saveFloorDialog = new SaveFileDialog();
			helpProvider1 = new HelpProvider();
			((ISupportInitialize)splitContainer1).BeginInit();
			splitContainer1.Panel1.SuspendLayout();
			splitContainer1.Panel2.SuspendLayout();
			splitContainer1.SuspendLayout();
			((ISupportInitialize)splitContainer4).BeginInit();
			splitContainer4.Panel1.SuspendLayout();
			splitContainer4.Panel2.SuspendLayout();
			splitContainer4.SuspendLayout();
			((ISupportInitialize)splitContainer5).BeginInit();
			splitContainer5.Panel1.SuspendLayout();
			splitContainer5.Panel2.SuspendLayout();
			splitContainer5.SuspendLayout();
			menuStrip1.SuspendLayout();
			TS_Btn_Main.SuspendLayout();
			((ISupportInitialize)splitContainer2).BeginInit();
			splitContainer2.Panel1.SuspendLayout();
			splitContainer2.Panel2.SuspendLayout();
			splitContainer2.SuspendLayout();
			((ISupportInitialize)splitContainer3).BeginInit();
			splitContainer3.Panel1.SuspendLayout();
			splitContainer3.Panel2.SuspendLayout();
			splitContainer3.SuspendLayout();
			SuspendLayout();
			resources.ApplyResources(splitContainer1, "splitContainer1");
			splitContainer1.Name = "splitContainer1";
			splitContainer1.Panel1.Controls.Add(ctr_Floor1);
			resources.ApplyResources(splitContainer1.Panel1, "splitContainer1.Panel1");
			helpProvider1.SetShowHelp(splitContainer1.Panel1, (bool)resources.GetObject("splitContainer1.Panel1.ShowHelp"));
			splitContainer1.Panel2.Controls.Add(ctr_Strands1);
			resources.ApplyResources(splitContainer1.Panel2, "splitContainer1.Panel2");
			helpProvider1.SetShowHelp(splitContainer1.Panel2, (bool)resources.GetObject("splitContainer1.Panel2.ShowHelp"));
			helpProvider1.SetShowHelp(splitContainer1, (bool)resources.GetObject("splitContainer1.ShowHelp"));
			ctr_Floor1.AllowDrop = true;
			ctr_Floor1.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(ctr_Floor1, "ctr_Floor1");
			ctr_Floor1.Name = "ctr_Floor1";
			helpProvider1.SetShowHelp(ctr_Floor1, (bool)resources.GetObject("ctr_Floor1.ShowHelp"));
			ctr_Floor1.Load += ctr_Floor1_Load;
			ctr_Strands1.AllowDrop = true;
			ctr_Strands1.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(ctr_Strands1, "ctr_Strands1");
			ctr_Strands1.Name = "ctr_Strands1";
			helpProvider1.SetShowHelp(ctr_Strands1, (bool)resources.GetObject("ctr_Strands1.ShowHelp"));
			resources.ApplyResources(splitContainer4, "splitContainer4");
			splitContainer4.FixedPanel = FixedPanel.Panel1;
			splitContainer4.Name = "splitContainer4";
			splitContainer4.Panel1.Controls.Add(splitContainer5);
			helpProvider1.SetShowHelp(splitContainer4.Panel1, (bool)resources.GetObject("splitContainer4.Panel1.ShowHelp"));
			splitContainer4.Panel2.Controls.Add(splitContainer2);
			helpProvider1.SetShowHelp(splitContainer4.Panel2, (bool)resources.GetObject("splitContainer4.Panel2.ShowHelp"));
			helpProvider1.SetShowHelp(splitContainer4, (bool)resources.GetObject("splitContainer4.ShowHelp"));
			splitContainer5.BackColor = SystemColors.Control;
			resources.ApplyResources(splitContainer5, "splitContainer5");
			splitContainer5.Name = "splitContainer5";
			splitContainer5.Panel1.Controls.Add(menuStrip1);
			splitContainer5.Panel1.Controls.Add(button4);
			helpProvider1.SetShowHelp(splitContainer5.Panel1, (bool)resources.GetObject("splitContainer5.Panel1.ShowHelp"));
			splitContainer5.Panel2.Controls.Add(button3);
			splitContainer5.Panel2.Controls.Add(button2);
			splitContainer5.Panel2.Controls.Add(button1);
			splitContainer5.Panel2.Controls.Add(btnProperty);
			splitContainer5.Panel2.Controls.Add(btnNewWizard);
			splitContainer5.Panel2.Controls.Add(btnNew);
			splitContainer5.Panel2.Controls.Add(TS_Btn_Main);
			helpProvider1.SetShowHelp(splitContainer5.Panel2, (bool)resources.GetObject("splitContainer5.Panel2.ShowHelp"));
			helpProvider1.SetShowHelp(splitContainer5, (bool)resources.GetObject("splitContainer5.ShowHelp"));
			menuStrip1.GripMargin = new Padding(0, 2, 0, 2);
			menuStrip1.Items.AddRange(new ToolStripItem[] { fileTSM, help_TSM });
			resources.ApplyResources(menuStrip1, "menuStrip1");
			menuStrip1.Name = "menuStrip1";
			helpProvider1.SetShowHelp(menuStrip1, (bool)resources.GetObject("menuStrip1.ShowHelp"));
			fileTSM.DropDownItems.AddRange(new ToolStripItem[]
			{
				file_TSM_New,
				file_TSM_Open,
				file_TSM_Save,
				file_TSM_SaveAs,
				file_TSM_Exit
			});
			fileTSM.Name = "fileTSM";
			resources.ApplyResources(fileTSM, "fileTSM");
			file_TSM_New.Image = Talrovel.Schemagenerator.Res__Other_Icons.NewDocumentWizard;
			resources.ApplyResources(file_TSM_New, "file_TSM_New");
			file_TSM_New.Name = "file_TSM_New";
			file_TSM_New.Click += file_TSM_New_Click;
			file_TSM_Open.Image = Talrovel.Schemagenerator.Res__Other_Icons.Open;
			resources.ApplyResources(file_TSM_Open, "file_TSM_Open");
			file_TSM_Open.Name = "file_TSM_Open";
			file_TSM_Open.Click += file_TSM_Open_Click;
			file_TSM_Save.Image = Talrovel.Schemagenerator.Res__Other_Icons.Save;
			resources.ApplyResources(file_TSM_Save, "file_TSM_Save");
			file_TSM_Save.Name = "file_TSM_Save";
			file_TSM_Save.Click += file_TSM_Save_Click;
			file_TSM_SaveAs.Name = "file_TSM_SaveAs";
			resources.ApplyResources(file_TSM_SaveAs, "file_TSM_SaveAs");
			file_TSM_SaveAs.Click += file_TSM_SaveAs_Click;
			file_TSM_Exit.Name = "file_TSM_Exit";
			resources.ApplyResources(file_TSM_Exit, "file_TSM_Exit");
			file_TSM_Exit.Click += file_TSM_Exit_Click;
			help_TSM.DropDownItems.AddRange(new ToolStripItem[]
			{
				help_TSM_1,
				help_TSM_2,
				hinweiseAnzeigenToolStripMenuItem,
				hinweisTeilstreckendatenAnzeigenToolStripMenuItem
			});
			help_TSM.Name = "help_TSM";
			resources.ApplyResources(help_TSM, "help_TSM");
			help_TSM_1.Image = Talrovel.Schemagenerator.Res__Other_Icons.Help;
			resources.ApplyResources(help_TSM_1, "help_TSM_1");
			help_TSM_1.Name = "help_TSM_1";
			help_TSM_1.Click += help_TSM_1_Click;
			help_TSM_2.Name = "help_TSM_2";
			resources.ApplyResources(help_TSM_2, "help_TSM_2");
			help_TSM_2.Click += help_TSM_2_Click;
			hinweiseAnzeigenToolStripMenuItem.Name = "hinweiseAnzeigenToolStripMenuItem";
			resources.ApplyResources(hinweiseAnzeigenToolStripMenuItem, "hinweiseAnzeigenToolStripMenuItem");
			hinweiseAnzeigenToolStripMenuItem.Click += hinweiseAnzeigenToolStripMenuItem_Click;
			hinweisTeilstreckendatenAnzeigenToolStripMenuItem.Name = "hinweisTeilstreckendatenAnzeigenToolStripMenuItem";
			resources.ApplyResources(hinweisTeilstreckendatenAnzeigenToolStripMenuItem, "hinweisTeilstreckendatenAnzeigenToolStripMenuItem");
			hinweisTeilstreckendatenAnzeigenToolStripMenuItem.Click += hinweisTeilstreckendatenAnzeigenToolStripMenuItem_Click;
			resources.ApplyResources(button4, "button4");
			button4.Name = "button4";
			helpProvider1.SetShowHelp(button4, (bool)resources.GetObject("button4.ShowHelp"));
			button4.UseVisualStyleBackColor = true;
			button4.Click += btnTransfer_Click;
			resources.ApplyResources(button3, "button3");
			button3.Name = "button3";
			helpProvider1.SetShowHelp(button3, (bool)resources.GetObject("button3.ShowHelp"));
			button3.UseVisualStyleBackColor = true;
			button3.Click += button3_Click;
			resources.ApplyResources(button2, "button2");
			button2.Name = "button2";
			helpProvider1.SetShowHelp(button2, (bool)resources.GetObject("button2.ShowHelp"));
			button2.UseVisualStyleBackColor = true;
			button2.Click += button2_Click;
			resources.ApplyResources(button1, "button1");
			button1.Name = "button1";
			helpProvider1.SetShowHelp(button1, (bool)resources.GetObject("button1.ShowHelp"));
			button1.UseVisualStyleBackColor = true;
			button1.Click += button1_Click;
			resources.ApplyResources(btnProperty, "btnProperty");
			btnProperty.Name = "btnProperty";
			helpProvider1.SetShowHelp(btnProperty, (bool)resources.GetObject("btnProperty.ShowHelp"));
			btnProperty.TabStop = false;
			btnProperty.UseVisualStyleBackColor = true;
			btnProperty.Click += btnProperty_Click;
			resources.ApplyResources(btnNewWizard, "btnNewWizard");
			btnNewWizard.Name = "btnNewWizard";
			helpProvider1.SetShowHelp(btnNewWizard, (bool)resources.GetObject("btnNewWizard.ShowHelp"));
			btnNewWizard.TabStop = false;
			btnNewWizard.UseVisualStyleBackColor = true;
			btnNewWizard.Click += btnNewWizard_Click;
			resources.ApplyResources(btnNew, "btnNew");
			btnNew.Name = "btnNew";
			helpProvider1.SetShowHelp(btnNew, (bool)resources.GetObject("btnNew.ShowHelp"));
			btnNew.UseVisualStyleBackColor = true;
			btnNew.Click += btnTransfer_Click;
			TS_Btn_Main.GripStyle = ToolStripGripStyle.Hidden;
			TS_Btn_Main.Items.AddRange(new ToolStripItem[] { TS_Btn_Open, TS_Btn_Save, TS_Btn_Help });
			resources.ApplyResources(TS_Btn_Main, "TS_Btn_Main");
			TS_Btn_Main.Name = "TS_Btn_Main";
			helpProvider1.SetShowHelp(TS_Btn_Main, (bool)resources.GetObject("TS_Btn_Main.ShowHelp"));
			TS_Btn_Open.DisplayStyle = ToolStripItemDisplayStyle.Image;
			TS_Btn_Open.Image = Talrovel.Schemagenerator.Res__Other_Icons.Open;
			resources.ApplyResources(TS_Btn_Open, "TS_Btn_Open");
			TS_Btn_Open.Name = "TS_Btn_Open";
			TS_Btn_Open.Click += TS_Btn_Open_Click;
			TS_Btn_Save.DisplayStyle = ToolStripItemDisplayStyle.Image;
			TS_Btn_Save.Image = Talrovel.Schemagenerator.Res__Other_Icons.Save;
			resources.ApplyResources(TS_Btn_Save, "TS_Btn_Save");
			TS_Btn_Save.Name = "TS_Btn_Save";
			TS_Btn_Save.Click += TS_Btn_Save_Click;
			TS_Btn_Help.DisplayStyle = ToolStripItemDisplayStyle.Image;
			TS_Btn_Help.Image = Talrovel.Schemagenerator.Res__Other_Icons.Help;
			resources.ApplyResources(TS_Btn_Help, "TS_Btn_Help");
			TS_Btn_Help.Name = "TS_Btn_Help";
			TS_Btn_Help.Click += TS_Btn_Help_Click;
			resources.ApplyResources(splitContainer2, "splitContainer2");
			splitContainer2.Name = "splitContainer2";
			splitContainer2.Panel1.Controls.Add(splitContainer3);
			helpProvider1.SetShowHelp(splitContainer2.Panel1, (bool)resources.GetObject("splitContainer2.Panel1.ShowHelp"));
			splitContainer2.Panel2.Controls.Add(splitContainer1);
			helpProvider1.SetShowHelp(splitContainer2.Panel2, (bool)resources.GetObject("splitContainer2.Panel2.ShowHelp"));
			helpProvider1.SetShowHelp(splitContainer2, (bool)resources.GetObject("splitContainer2.ShowHelp"));
			resources.ApplyResources(splitContainer3, "splitContainer3");
			splitContainer3.Name = "splitContainer3";
			splitContainer3.Panel1.Controls.Add(ctr_Object1);
			helpProvider1.SetShowHelp(splitContainer3.Panel1, (bool)resources.GetObject("splitContainer3.Panel1.ShowHelp"));
			splitContainer3.Panel2.Controls.Add(ctr_Trash1);
			helpProvider1.SetShowHelp(splitContainer3.Panel2, (bool)resources.GetObject("splitContainer3.Panel2.ShowHelp"));
			helpProvider1.SetShowHelp(splitContainer3, (bool)resources.GetObject("splitContainer3.ShowHelp"));
			ctr_Object1.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(ctr_Object1, "ctr_Object1");
			ctr_Object1.Name = "ctr_Object1";
			helpProvider1.SetShowHelp(ctr_Object1, (bool)resources.GetObject("ctr_Object1.ShowHelp"));
			ctr_Trash1.AllowDrop = true;
			ctr_Trash1.BackColor = SystemColors.ControlDark;
			ctr_Trash1.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(ctr_Trash1, "ctr_Trash1");
			ctr_Trash1.Name = "ctr_Trash1";
			helpProvider1.SetShowHelp(ctr_Trash1, (bool)resources.GetObject("ctr_Trash1.ShowHelp"));
			resources.ApplyResources(statusStrip1, "statusStrip1");
			statusStrip1.Name = "statusStrip1";
			helpProvider1.SetShowHelp(statusStrip1, (bool)resources.GetObject("statusStrip1.ShowHelp"));
			toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			resources.ApplyResources(toolStripStatusLabel1, "toolStripStatusLabel1");
			openFileDialog1.FileOk += openFileDialog1_FileOk;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(splitContainer4);
			Controls.Add(statusStrip1);
			helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			helpProvider1.SetHelpNavigator(this, (HelpNavigator)resources.GetObject("$this.HelpNavigator"));
			Name = "AMainForm";
			helpProvider1.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
			WindowState = FormWindowState.Maximized;
			Load += Form1_Load;
			splitContainer1.Panel1.ResumeLayout(false);
			splitContainer1.Panel2.ResumeLayout(false);
			((ISupportInitialize)splitContainer1).EndInit();
			splitContainer1.ResumeLayout(false);
			splitContainer4.Panel1.ResumeLayout(false);
			splitContainer4.Panel2.ResumeLayout(false);
			((ISupportInitialize)splitContainer4).EndInit();
			splitContainer4.ResumeLayout(false);
			splitContainer5.Panel1.ResumeLayout(false);
			splitContainer5.Panel1.PerformLayout();
			splitContainer5.Panel2.ResumeLayout(false);
			splitContainer5.Panel2.PerformLayout();
			((ISupportInitialize)splitContainer5).EndInit();
			splitContainer5.ResumeLayout(false);
			menuStrip1.ResumeLayout(false);
			menuStrip1.PerformLayout();
			TS_Btn_Main.ResumeLayout(false);
			TS_Btn_Main.PerformLayout();
			splitContainer2.Panel1.ResumeLayout(false);
			splitContainer2.Panel2.ResumeLayout(false);
			((ISupportInitialize)splitContainer2).EndInit();
			splitContainer2.ResumeLayout(false);
			splitContainer3.Panel1.ResumeLayout(false);
			splitContainer3.Panel2.ResumeLayout(false);
			((ISupportInitialize)splitContainer3).EndInit();
			splitContainer3.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
