/*
 * Edits one trade's building data directly in the project XML. BuildingXml inserts and deletes
 * floors and strands, and keeps the flat entries in strand_modul, their position indexes and the
 * floor labels in step. A floor's level index counts from the top, but bd_floor nodes run
 * bottom-up, so each floor operation converts one to the other (file position = count - 1 - level
 * index). DlgFloorStrandBase lists floor labels top-first or strand names left-to-right, so the
 * selected combo index is the level or strand index passed to Execute. The insert and delete
 * dialogs override Execute and close with OK only when it reports a change.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Ändert die Gebäudedaten eines Gewerks im Projekt-XML: Geschosse und Stränge einfügen und löschen.
	/// Die Geschosse stehen in building_data/floor_list von unten nach oben, die Etagen im strand_modul
	/// haben den Geschossindex von oben (0 = oberstes Geschoss).
	/// </summary>
	public class BuildingXml
	{
		private XmlDocument m_xmlDoc;
		/// <summary>
		/// Set to the last trade whose modul attribute names the given Modul; every other member
		/// reads and writes through it.
		/// </summary>
		private XmlNode m_tradeNode;
		private Modul m_modul;

		public BuildingXml(XmlDocument xmlDoc, Modul modul)
		{
			m_xmlDoc = xmlDoc;
			m_modul = modul;
			foreach (XmlNode tradeNode in xmlDoc.SelectNodes("project/trade"))
			{
				if ((Modul)Enum.Parse(typeof(Modul), tradeNode.Attributes["modul"].Value) == modul)
					m_tradeNode = tradeNode;
			}
		}

		private XmlNodeList FloorNodes
		{
			get { return m_tradeNode.SelectNodes("building_data/floor_list/bd_floor"); }
		}

		private XmlNodeList StrandNodes
		{
			get { return m_tradeNode.SelectNodes("building_data/strand_list/bd_strand"); }
		}

		private XmlNodeList FlatNodes
		{
			get { return m_tradeNode.SelectNodes("strand_modul/flat"); }
		}

		/// <summary>
		/// Anzahl der Geschosse unter dem Erdgeschoss, das Grundgeschoss mitgezählt (base_level_index)
		/// </summary>
		public int LowestFloorIndex
		{
			// Example: 3 makes file nodes 0 and 1 basements and node 2 the ground floor, as
			// RelabelFloors derives with nMinFloor = 1 - 3 = -2.
			get { return int.Parse(m_tradeNode.SelectSingleNode("building_data").Attributes["base_level_index"].Value, MyGlobals.g_CultureInfo); }
			set { ((XmlElement)m_tradeNode.SelectSingleNode("building_data")).SetAttribute("base_level_index", value.ToString()); }
		}

		public int FloorCount
		{
			get { return FloorNodes.Count; }
		}

		public int StrandCount
		{
			get { return StrandNodes.Count; }
		}

		/// <summary>
		/// Geschossbeschriftungen von oben nach unten
		/// </summary>
		public string[] FloorLabels
		{
			get
			{
				XmlNodeList nodes = FloorNodes;
				// File order is reversed so index 0 is the top floor: with 3 nodes, bottom node 0
				// lands in labels[2]. This makes a combo index equal to a level index.
				string[] labels = new string[nodes.Count];
				for (int i = 0; i < nodes.Count; i++)
					labels[nodes.Count - 1 - i] = nodes[i].Attributes["label"].Value;
				return labels;
			}
		}

		public string[] StrandLabels
		{
			get
			{
				XmlNodeList nodes = StrandNodes;
				string[] labels = new string[nodes.Count];
				for (int i = 0; i < nodes.Count; i++)
					labels[i] = nodes[i].Attributes["name"].Value;
				return labels;
			}
		}

		/// <summary>
		/// Fügt ein Geschoss mit leeren Etagen in allen Strängen ein; es erhält den Geschossindex nLevelIndex
		/// (0 = oberstes) und die Höhe des darunter liegenden Geschosses. Ein Geschoss unter dem Erdgeschoss
		/// wird ein weiteres Untergeschoss, die übrigen behalten ihre Beschriftung.
		/// </summary>
		public void InsertFloor(int nLevelIndex)
		{
			XmlNodeList nodes = FloorNodes;
			// Converts the level index to a file position: with 4 floors, level 0 gives 4 (append
			// on top) and level 4 gives 0 (insert below the bottom floor).
			int nFileIndex = nodes.Count - nLevelIndex;
			// File positions up to LowestFloorIndex - 1 lie at or below the ground floor, so a
			// floor inserted there pushes the ground floor up and counts as one more basement.
			if (nFileIndex < LowestFloorIndex)
				LowestFloorIndex++;
			// The clone source is the node just below the insertion point, or the bottom node when
			// inserting at position 0. The shallow clone keeps that node's attributes, and its
			// label is replaced later in RelabelFloors.
			XmlNode neighbour = nodes[Math.Max(0, Math.Min(nFileIndex, nodes.Count) - 1)];
			XmlElement floorNode = (XmlElement)neighbour.CloneNode(false);
			if (nFileIndex < nodes.Count)
				nodes[nFileIndex].ParentNode.InsertBefore(floorNode, nodes[nFileIndex]);
			else
				neighbour.ParentNode.AppendChild(floorNode);

			// Flats at or below the new level move down one index first, so the empty flats added
			// next at nLevelIndex are not shifted with them.
			foreach (XmlNode flatNode in FlatNodes)
			{
				XmlAttribute floorIndex = flatNode.SelectSingleNode("position").Attributes["floor_index"];
				int n = int.Parse(floorIndex.Value, MyGlobals.g_CultureInfo);
				if (n >= nLevelIndex)
					floorIndex.Value = (n + 1).ToString();
			}
			for (int nStrand = 0; nStrand < StrandCount; nStrand++)
				AddEmptyFlat(nStrand, nLevelIndex);
			RelabelFloors();
		}

		/// <summary>
		/// Löscht das Geschoss mit dem Geschossindex nLevelIndex (0 = oberstes) mit seinen Etagen;
		/// die übrigen behalten ihre Beschriftung (ein Untergeschoss weniger, wenn es darunter lag).
		/// </summary>
		public void DeleteFloor(int nLevelIndex)
		{
			XmlNodeList nodes = FloorNodes;
			// The deleted file position lies below the ground floor, so one basement fewer is
			// recorded. Example: with LowestFloorIndex 3, deleting file position 0 or 1 decrements
			// it.
			if (nodes.Count - 1 - nLevelIndex < LowestFloorIndex - 1)
				LowestFloorIndex--;
			XmlNode floorNode = nodes[nodes.Count - 1 - nLevelIndex];
			floorNode.ParentNode.RemoveChild(floorNode);
			// The loop iterates a snapshot array because flat nodes are removed inside it, so the
			// removals do not disturb the enumeration.
			foreach (XmlNode flatNode in FlatNodes.Cast<XmlNode>().ToArray())
			{
				XmlAttribute floorIndex = flatNode.SelectSingleNode("position").Attributes["floor_index"];
				int n = int.Parse(floorIndex.Value, MyGlobals.g_CultureInfo);
				if (n == nLevelIndex)
					flatNode.ParentNode.RemoveChild(flatNode);
				else if (n > nLevelIndex)
					floorIndex.Value = (n - 1).ToString();
			}
			RelabelFloors();
		}

		/// <summary>
		/// Fügt an der Stelle nStrandIndex einen Strang mit leeren Etagen ein.
		/// </summary>
		public void InsertStrand(int nStrandIndex, string strName)
		{
			XmlNodeList nodes = StrandNodes;
			XmlElement strandNode = m_xmlDoc.CreateElement("bd_strand");
			strandNode.SetAttribute("name", strName);
			XmlNode strandList = m_tradeNode.SelectSingleNode("building_data/strand_list");
			// An index past the end, as when inserting after the last strand, appends the new
			// node.
			if (nStrandIndex < nodes.Count)
				strandList.InsertBefore(strandNode, nodes[nStrandIndex]);
			else
				strandList.AppendChild(strandNode);

			foreach (XmlNode flatNode in FlatNodes)
			{
				XmlAttribute strandIndex = flatNode.SelectSingleNode("position").Attributes["strand_index"];
				int n = int.Parse(strandIndex.Value, MyGlobals.g_CultureInfo);
				// Flats at or right of the new position move one strand to the right before empty
				// flats for the new strand are added for every floor index.
				if (n >= nStrandIndex)
					strandIndex.Value = (n + 1).ToString();
			}
			for (int nFloor = 0; nFloor < FloorCount; nFloor++)
				AddEmptyFlat(nStrandIndex, nFloor);
		}

		/// <summary>
		/// Löscht den Strang nStrandIndex mit seinen Etagen.
		/// </summary>
		public void DeleteStrand(int nStrandIndex)
		{
			XmlNode strandNode = StrandNodes[nStrandIndex];
			strandNode.ParentNode.RemoveChild(strandNode);
			// As in DeleteFloor, a snapshot is iterated. Flats of the deleted strand are removed,
			// and those to its right move left to close the gap.
			foreach (XmlNode flatNode in FlatNodes.Cast<XmlNode>().ToArray())
			{
				XmlAttribute strandIndex = flatNode.SelectSingleNode("position").Attributes["strand_index"];
				int n = int.Parse(strandIndex.Value, MyGlobals.g_CultureInfo);
				if (n == nStrandIndex)
					flatNode.ParentNode.RemoveChild(flatNode);
				else if (n > nStrandIndex)
					strandIndex.Value = (n - 1).ToString();
			}
		}

		/// <summary>
		/// Builds a flat with a right and a left side carrying default room labels and appends it
		/// at the end of strand_modul. Flats are located by their position attributes, not by
		/// document order.
		/// </summary>
		private void AddEmptyFlat(int nStrandIndex, int nFloorIndex)
		{
			XmlElement flatNode = m_xmlDoc.CreateElement("flat");
			XmlElement positionNode = m_xmlDoc.CreateElement("position");
			positionNode.SetAttribute("strand_index", nStrandIndex.ToString());
			positionNode.SetAttribute("floor_index", nFloorIndex.ToString());
			flatNode.AppendChild(positionNode);
			XmlElement orderNode = m_xmlDoc.CreateElement("order");
			XmlElement sideNode = m_xmlDoc.CreateElement("side");
			sideNode.SetAttribute("direction", "right");
			sideNode.SetAttribute("room_label", ResString.strRoomTextRight);
			orderNode.AppendChild(sideNode);
			sideNode = m_xmlDoc.CreateElement("side");
			sideNode.SetAttribute("direction", "left");
			sideNode.SetAttribute("room_label", ResString.strRoomTextLeft);
			orderNode.AppendChild(sideNode);
			flatNode.AppendChild(orderNode);
			m_tradeNode.SelectSingleNode("strand_modul").AppendChild(flatNode);
		}

		/// <summary>
		/// Beschriftet die Geschosse von unten nach oben neu (das unterste über dem Grundgeschoss).
		/// </summary>
		private void RelabelFloors()
		{
			XmlNodeList nodes = FloorNodes;
			// Example: LowestFloorIndex 3 with 4 floors gives indexes -2, -1, 0 and 1 from the
			// bottom, which setLevelLabel turns into two basements, the ground floor and one upper
			// floor.
			int nMinFloor = 1 - LowestFloorIndex;
			for (int i = 0; i < nodes.Count; i++)
			{
				LevelData levelData = new LevelData();
				levelData.setLevelLabel(nMinFloor + i, nMinFloor, nMinFloor + nodes.Count);
				((XmlElement)nodes[i]).SetAttribute("label", levelData.m_strLevelLabel);
			}
		}
	}

	/// <summary>
	/// Gemeinsame Oberfläche der Dialoge Geschoss/Strang einfügen und löschen
	/// </summary>
	public class DlgFloorStrandBase : Form
	{
		protected BuildingXml m_building;
		protected RadioButton radioFloor;
		protected RadioButton radioStrand;
		protected ComboBox cbPosition;
		protected Button btnOK;

		public DlgFloorStrandBase(XmlDocument xmlDoc, Modul modul, string strCaption)
		{
			// The wrapper edits the passed document in place. The controls are built in code, and
			// the combo is filled last, once radioFloor is already checked.
			m_building = new BuildingXml(xmlDoc, modul);
			radioFloor = new RadioButton();
			radioFloor.Name = "radioFloor";
			radioFloor.Text = ResString.strGeschoss;
			radioFloor.Location = new Point(12, 12);
			radioFloor.Size = new Size(140, 20);
			radioFloor.Checked = true;
			// Both radios call the same handler, so a switch rebuilds the list twice, each time
			// from whichever radio is checked at that moment.
			radioFloor.CheckedChanged += radio_CheckedChanged;
			radioStrand = new RadioButton();
			radioStrand.Name = "radioStrand";
			radioStrand.Text = ResString.strStrand;
			radioStrand.Location = new Point(160, 12);
			radioStrand.Size = new Size(140, 20);
			radioStrand.CheckedChanged += radio_CheckedChanged;
			cbPosition = new ComboBox();
			cbPosition.Name = "cbPosition";
			cbPosition.DropDownStyle = ComboBoxStyle.DropDownList;
			cbPosition.Location = new Point(12, 40);
			cbPosition.Size = new Size(300, 21);
			btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.Name = "btnOK";
			btnOK.Location = new Point(156, 124);
			btnOK.Click += btnOK_Click;
			Button btnCancel = new Button();
			btnCancel.Text = "Abbrechen";
			btnCancel.Name = "btnCancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(237, 124);
			Controls.AddRange(new Control[] { radioFloor, radioStrand, cbPosition, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			Text = strCaption;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(324, 158);
			FillPositions();
		}

		/// <summary>
		/// Meant to be read after the dialog closes, so it reflects any basement count changed by
		/// an insert or delete.
		/// </summary>
		public int GetLowestFloorIndex()
		{
			return m_building.LowestFloorIndex;
		}

		protected void FillPositions()
		{
			cbPosition.Items.Clear();
			// Floor labels arrive top-first and strand names left-to-right, so the selected index
			// is directly a level or strand index.
			cbPosition.Items.AddRange(radioFloor.Checked ? m_building.FloorLabels : m_building.StrandLabels);
			if (cbPosition.Items.Count > 0)
				cbPosition.SelectedIndex = 0;
		}

		private void radio_CheckedChanged(object sender, EventArgs e)
		{
			FillPositions();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// With no selection, or when Execute declines, the dialog stays open; only a performed
			// change closes it with OK.
			if (cbPosition.SelectedIndex < 0 || !Execute(cbPosition.SelectedIndex))
				return;
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Führt die Änderung am gewählten Geschoss/Strang aus; false bricht ab.
		/// </summary>
		protected virtual bool Execute(int nIndex)
		{
			// The base class performs nothing and keeps the dialog open.
			return false;
		}
	}

	/// <summary>
	/// Geschoss oder Strang vor oder nach dem gewählten einfügen
	/// </summary>
	public class DlgInsertFloorStrand : DlgFloorStrandBase
	{
		private RadioButton radioBefore;
		private RadioButton radioAfter;

		public DlgInsertFloorStrand(ref XmlDocument xmlDoc, Modul modul)
			: base(xmlDoc, modul, "Einfügen")
		{
			radioBefore = new RadioButton();
			radioBefore.Name = "radioBefore";
			radioBefore.Location = new Point(12, 70);
			radioBefore.Size = new Size(300, 20);
			radioBefore.Checked = true;
			radioAfter = new RadioButton();
			radioAfter.Name = "radioAfter";
			radioAfter.Location = new Point(12, 94);
			radioAfter.Size = new Size(300, 20);
			Controls.Add(radioBefore);
			Controls.Add(radioAfter);
			SetTexts();
			// radioFloor changes state on either switch, so this single subscription keeps both
			// option texts current.
			radioFloor.CheckedChanged += (sender, e) => SetTexts();
		}

		private void SetTexts()
		{
			radioBefore.Text = radioFloor.Checked ? ResString.strNewFloorBefore : ResString.strNewStrandBefore;
			radioAfter.Text = radioFloor.Checked ? ResString.strNewFloorAfter : ResString.strNewStrandAfter;
		}

		/// <summary>
		/// Geschosse: "vor" liegt darüber (kleinerer Index), Stränge: "vor" liegt links davon.
		/// </summary>
		protected override bool Execute(int nIndex)
		{
			// Example: selecting floor 2 with the after option inserts at level 3, directly below
			// it. For strands, after means to its right.
			int nNewIndex = radioBefore.Checked ? nIndex : nIndex + 1;
			if (radioFloor.Checked)
				m_building.InsertFloor(nNewIndex);
			else
				m_building.InsertStrand(nNewIndex, ResString.strNewStrand);
			return true;
		}
	}

	/// <summary>
	/// Gewähltes Geschoss oder gewählten Strang löschen (das letzte bleibt)
	/// </summary>
	public class DlgDeleteFloorStrand : DlgFloorStrandBase
	{
		public DlgDeleteFloorStrand(ref XmlDocument xmlDoc, Modul modul)
			: base(xmlDoc, modul, "Löschen")
		{
		}

		protected override bool Execute(int nIndex)
		{
			// Refuses when only one floor or strand is listed, so at least one always remains.
			// Declining the confirmation also keeps the dialog open.
			if (cbPosition.Items.Count < 2)
				return false;
			string strQuestion = radioFloor.Checked ? ResString.ZMB_Remove_Floor : ResString.ZMB_Remove_Strand;
			if (MessageBox.Show(this, strQuestion, ResString.ZMB_Achtung, MessageBoxButtons.YesNo) != DialogResult.Yes)
				return false;
			if (radioFloor.Checked)
				m_building.DeleteFloor(nIndex);
			else
				m_building.DeleteStrand(nIndex);
			return true;
		}
	}
}
