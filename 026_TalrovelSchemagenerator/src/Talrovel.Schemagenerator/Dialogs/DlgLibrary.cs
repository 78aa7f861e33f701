/*
 * Manages a floor library kept as an XML file beside the application. For each stored floor of the
 * start trade, the list shows its room labels with their symbol counts. Load reports the chosen
 * position through m_nSelectedIndex and m_nRetValue. Add copies the editor's floor into the
 * library under its own trade and saves at once. Every list fill and every add reads the file
 * anew, so the dialog holds no copy of the library between actions.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Etagenbibliothek (lib.sgl im Anwendungsverzeichnis): listet die Etagen des Gewerks, mit dem der
	/// Schemagenerator gestartet wurde, lädt eine davon oder nimmt die Etage des Editors auf.
	/// </summary>
	public class DlgLibrary : Form
	{
		/// <summary>
		/// 1: die gewählte Etage laden, 0: nichts laden
		/// </summary>
		public int m_nRetValue;
		/// <summary>
		/// Index der gewählten Etage in der Bibliothek
		/// </summary>
		public int m_nSelectedIndex;

		private XmlDocument m_xmlFloor;
		private ListBox listBoxFlats;
		private Button btnLoad;

		public DlgLibrary(XmlDocument xmlFloor)
		{
			m_xmlFloor = xmlFloor;
			m_nRetValue = 0;
			// Stays -1 unless a floor is loaded, in which case m_nRetValue is 1.
			m_nSelectedIndex = -1;

			listBoxFlats = new ListBox();
			listBoxFlats.Name = "listBoxFlats";
			listBoxFlats.Location = new Point(12, 12);
			listBoxFlats.Size = new Size(400, 200);
			listBoxFlats.SelectedIndexChanged += listBoxFlats_SelectedIndexChanged;
			// A double-click loads just like the button; btnLoad_Click guards against an empty
			// selection.
			listBoxFlats.DoubleClick += btnLoad_Click;
			btnLoad = new Button();
			btnLoad.Name = "btnLoad";
			btnLoad.Text = "Laden";
			btnLoad.Location = new Point(12, 222);
			btnLoad.Size = new Size(120, 24);
			// Stays disabled until the list has a selection.
			btnLoad.Enabled = false;
			btnLoad.Click += btnLoad_Click;
			Button btnAdd = new Button();
			btnAdd.Name = "btnAdd";
			btnAdd.Text = "Etage aufnehmen";
			btnAdd.Location = new Point(142, 222);
			btnAdd.Size = new Size(140, 24);
			btnAdd.Click += btnAdd_Click;
			Button btnClose = new Button();
			btnClose.Name = "btnClose";
			btnClose.Text = ResString.ZMB_Text_Close;
			btnClose.DialogResult = DialogResult.Cancel;
			btnClose.Location = new Point(312, 222);
			btnClose.Size = new Size(100, 24);
			Controls.AddRange(new Control[] { listBoxFlats, btnLoad, btnAdd, btnClose });
			CancelButton = btnClose;
			Text = "Etagenbibliothek";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(424, 258);
			FillList();
		}

		private string LibFileName
		{
			get { return Path.Combine(MyGlobals.g_strApplicationPath, MyGlobals.g_libFileName); }
		}

		private XmlDocument LoadLib()
		{
			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, the load fetches no external DTDs or entities.
			xmlDoc.XmlResolver = null;
			if (File.Exists(LibFileName))
			{
				xmlDoc.Load(LibFileName);
			}
			else
			{
				// A missing file yields an empty flatlib document, which only reaches disk when a
				// floor is added.
				xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null));
				xmlDoc.AppendChild(xmlDoc.CreateElement("flatlib"));
			}
			return xmlDoc;
		}

		private static XmlNode FindTradeNode(XmlDocument xmlDoc, Modul modul)
		{
			foreach (XmlNode tn in xmlDoc.SelectNodes("flatlib/trade"))
			{
				// A trade node without a valid modul attribute makes this throw; of several
				// matching trades, the first is used.
				if ((Modul)Enum.Parse(typeof(Modul), tn.Attributes["modul"].Value) == modul)
					return tn;
			}
			return null;
		}

		/// <summary>
		/// Listet die Etagen des Startgewerks mit ihren Raumbezeichnungen und der Anzahl Objekte
		/// </summary>
		private void FillList()
		{
			listBoxFlats.Items.Clear();
			XmlNode tradeNode = FindTradeNode(LoadLib(), MyGlobals.g_startModul);
			if (tradeNode == null)
				return;
			// Numbers start at 1 while list positions start at 0, so the entry "3:" is
			// m_nSelectedIndex 2.
			int nIndex = 1;
			foreach (XmlNode flatNode in tradeNode.SelectNodes("flat"))
			{
				string strText = nIndex.ToString() + ": ";
				foreach (XmlNode sideNode in flatNode.SelectNodes("order/side"))
				{
					// A flat with two sides reads, for example, "1: A (3)  B (0)  ".
					strText += sideNode.Attributes["room_label"].Value + " (" + sideNode.SelectNodes("symbol").Count.ToString() + ")  ";
				}
				listBoxFlats.Items.Add(strText);
				nIndex++;
			}
		}

		private void listBoxFlats_SelectedIndexChanged(object sender, EventArgs e)
		{
			btnLoad.Enabled = listBoxFlats.SelectedIndex >= 0;
		}

		private void btnLoad_Click(object sender, EventArgs e)
		{
			if (listBoxFlats.SelectedIndex < 0)
				return;
			m_nSelectedIndex = listBoxFlats.SelectedIndex;
			m_nRetValue = 1;
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Nimmt die Etage des Editors unter ihrem Gewerk in die Bibliothek auf und speichert sie.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			XmlNode flatNode = m_xmlFloor.SelectSingleNode("flat");
			XmlDocument xmlLib = LoadLib();
			Modul modul = (Modul)Enum.Parse(typeof(Modul), flatNode.Attributes["trade"].Value);
			XmlNode tradeNode = FindTradeNode(xmlLib, modul);
			if (tradeNode == null)
			{
				XmlElement tradeElement = xmlLib.CreateElement("trade");
				tradeElement.SetAttribute("modul", modul.ToString());
				xmlLib.SelectSingleNode("flatlib").AppendChild(tradeElement);
				tradeNode = tradeElement;
			}
			// ImportNode makes a deep copy owned by the library document; appending the editor's
			// node itself would fail, since it belongs to another document.
			tradeNode.AppendChild(xmlLib.ImportNode(flatNode, true));
			xmlLib.Save(LibFileName);
			// The refilled list shows only the start trade, so a floor of another trade is saved
			// but not listed.
			FillList();
		}
	}
}
