/*
 * Wizard page where the user sets the floor count, default floor height and number of basements,
 * plus the strand count and name prefix, and edits per-floor heights and per-strand names in two
 * grids. It works on its own copies of the floor and strand data. Each control handler first reads
 * pending grid edits back into them, lets the data regenerate its rows, then redraws everything
 * through ShowData. m_bIgnoreEvents keeps the handlers from reacting to values that construction
 * or ShowData set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Erste Seite des Assistenten: Geschosse (Anzahl, Höhen, Untergeschosse) und Stränge (Anzahl, Bezeichnungen)
	/// </summary>
	public class DlgWizard_Strands : UserControl
	{
		private DlgWizard_Floors_Data m_dataFloors;
		private DlgWizard_Strands_Data m_dataStrands;
		/// <summary>
		/// True while code rather than the user sets control values; the handlers then return at
		/// once instead of recursing through ShowData.
		/// </summary>
		private bool m_bIgnoreEvents;

		private GroupBox groupBoxFloors;
		private Label labelFloorCount;
		private NumericUpDown numFloorCount;
		private Label labelFloorHeight;
		private MyNumericUpDown numFloorHeight;
		private Label labelLowestFloor;
		private NumericUpDown numLowestFloor;
		private DataGridView gridFloors;
		private GroupBox groupBoxStrands;
		private Label labelStrandCount;
		private NumericUpDown numStrandCount;
		private Label labelStrandPrefix;
		private TextBox textStrandPrefix;
		private DataGridView gridStrands;

		public DlgWizard_Strands()
		{
			// Set before building the controls, so the ValueChanged events raised by
			// initialisation and the first ShowData are ignored.
			m_bIgnoreEvents = true;
			InitializeComponent();
			m_dataFloors = new DlgWizard_Floors_Data();
			m_dataStrands = new DlgWizard_Strands_Data();
			ShowData();
			m_bIgnoreEvents = false;
		}

		#region Eigenschaften
		public DlgWizard_Floors_Data DataFloors
		{
			get
			{
				// Pulls edited heights into the data before returning it; the returned object is
				// the page's working copy, not a clone.
				ReadFloorGrid();
				return m_dataFloors;
			}
			set
			{
				m_dataFloors = (DlgWizard_Floors_Data)value.Clone();
				ShowData();
			}
		}

		public DlgWizard_Strands_Data DataStrands
		{
			get
			{
				ReadStrandGrid();
				return m_dataStrands;
			}
			set
			{
				m_dataStrands = (DlgWizard_Strands_Data)value.Clone();
				// The prefix is assigned from value separately after cloning.
				m_dataStrands.m_strDefaultStrandPrefix = value.m_strDefaultStrandPrefix;
				ShowData();
			}
		}
		#endregion Eigenschaften

		#region Anzeige
		private void ShowData()
		{
			// Saves and restores the flag so ShowData works both from the constructor, where it is
			// already set, and from the handlers.
			bool bIgnore = m_bIgnoreEvents;
			m_bIgnoreEvents = true;
			numFloorCount.Value = m_dataFloors.m_nFloorCountValue;
			numFloorHeight.Value = m_dataFloors.m_nDefaultHeightValue;
			// Maximum is set before Value, allowing at most count - 1 basements, because
			// NumericUpDown rejects a Value above Maximum.
			numLowestFloor.Maximum = m_dataFloors.m_nFloorCountValue - 1;
			numLowestFloor.Value = m_dataFloors.m_nLowestFloorIndex;
			gridFloors.Rows.Clear();
			foreach (string[] strArr in m_dataFloors.m_rowList)
			{
				gridFloors.Rows.Add(strArr[0], strArr[1]);
			}
			numStrandCount.Value = m_dataStrands.m_nStrandCountValue;
			textStrandPrefix.Text = m_dataStrands.m_strDefaultStrandPrefix;
			gridStrands.Rows.Clear();
			foreach (string[] strArr in m_dataStrands.m_rowList)
			{
				gridStrands.Rows.Add(strArr[0], strArr[1]);
			}
			m_bIgnoreEvents = bIgnore;
		}

		/// <summary>
		/// Übernimmt die in der Tabelle geänderten Geschosshöhen (nur gültige Zahlen im erlaubten Bereich).
		/// </summary>
		private void ReadFloorGrid()
		{
			for (int i = 0; i < gridFloors.Rows.Count && i < m_dataFloors.m_rowList.Count; i++)
			{
				object value = gridFloors.Rows[i].Cells[1].Value;
				decimal dHeight;
				// Entries that don't parse in the current culture, or that fall outside the height
				// limits, are ignored and the previous height stays.
				if (value != null && decimal.TryParse(value.ToString(), out dHeight)
					&& dHeight >= DlgWizard_Floors_Data.m_nMinFloorHeight && dHeight <= DlgWizard_Floors_Data.m_nMaxFloorHeight)
				{
					string[] strArr = (string[])m_dataFloors.m_rowList[i];
					m_dataFloors.m_rowList[i] = new string[] { strArr[0], dHeight.ToString() };
				}
			}
		}

		/// <summary>
		/// Übernimmt die in der Tabelle geänderten Strangbezeichnungen.
		/// </summary>
		private void ReadStrandGrid()
		{
			for (int i = 0; i < gridStrands.Rows.Count && i < m_dataStrands.m_rowList.Count; i++)
			{
				object value = gridStrands.Rows[i].Cells[1].Value;
				if (value != null && value.ToString().Length > 0)
				{
					string[] strArr = (string[])m_dataStrands.m_rowList[i];
					m_dataStrands.m_rowList[i] = new string[] { strArr[0], value.ToString() };
				}
			}
		}
		#endregion Anzeige

		#region Eventhandler
		private void numFloorCount_ValueChanged(object sender, EventArgs e)
		{
			if (m_bIgnoreEvents)
				return;
			// Both grids are read first because ShowData rebuilds them from the data and would
			// drop unsaved cell edits.
			ReadFloorGrid();
			ReadStrandGrid();
			object[] oldRows = m_dataFloors.m_rowList.ToArray();
			m_dataFloors.m_nFloorCountValue = numFloorCount.Value;
			if (m_dataFloors.m_nLowestFloorIndex > (int)numFloorCount.Value - 1)
				m_dataFloors.m_nLowestFloorIndex = (int)numFloorCount.Value - 1;
			m_dataFloors.refreshFloors();
			// Each regenerated row whose floor label matches an old row is replaced by that old
			// row, keeping edited heights for floors that still exist.
			foreach (string[] strOld in oldRows)
				for (int i = 0; i < m_dataFloors.m_rowList.Count; i++)
					if (((string[])m_dataFloors.m_rowList[i])[0] == strOld[0])
						m_dataFloors.m_rowList[i] = strOld;
			ShowData();
		}

		private void numFloorHeight_ValueChanged(object sender, EventArgs e)
		{
			if (m_bIgnoreEvents)
				return;
			// Only strand edits are saved here; the floor rows are regenerated by refreshFloors
			// from the new default height.
			ReadStrandGrid();
			m_dataFloors.m_nDefaultHeightValue = numFloorHeight.Value;
			m_dataFloors.refreshFloors();
			ShowData();
		}

		private void numLowestFloor_ValueChanged(object sender, EventArgs e)
		{
			if (m_bIgnoreEvents)
				return;
			ReadStrandGrid();
			m_dataFloors.m_nLowestFloorIndex = (int)numLowestFloor.Value;
			m_dataFloors.refreshFloors();
			ShowData();
		}

		private void numStrandCount_ValueChanged(object sender, EventArgs e)
		{
			if (m_bIgnoreEvents)
				return;
			ReadFloorGrid();
			ReadStrandGrid();
			object[] oldRows = m_dataStrands.m_rowList.ToArray();
			m_dataStrands.m_nStrandCountValue = numStrandCount.Value;
			m_dataStrands.refreshStrands();
			// Names carry over by position for strands present in both lists; added strands keep
			// the names refreshStrands produced.
			for (int i = 0; i < oldRows.Length && i < m_dataStrands.m_rowList.Count; i++)
				((string[])m_dataStrands.m_rowList[i])[1] = ((string[])oldRows[i])[1];
			ShowData();
		}

		private void textStrandPrefix_TextChanged(object sender, EventArgs e)
		{
			if (m_bIgnoreEvents)
				return;
			ReadFloorGrid();
			m_dataStrands.m_strDefaultStrandPrefix = textStrandPrefix.Text;
			m_dataStrands.refreshStrands();
			ShowData();
		}
		#endregion Eventhandler

		private void InitializeComponent()
		{
			groupBoxFloors = new GroupBox();
			labelFloorCount = new Label();
			numFloorCount = new NumericUpDown();
			labelFloorHeight = new Label();
			numFloorHeight = new MyNumericUpDown();
			labelLowestFloor = new Label();
			numLowestFloor = new NumericUpDown();
			gridFloors = new DataGridView();
			groupBoxStrands = new GroupBox();
			labelStrandCount = new Label();
			numStrandCount = new NumericUpDown();
			labelStrandPrefix = new Label();
			textStrandPrefix = new TextBox();
			gridStrands = new DataGridView();
			SuspendLayout();

			groupBoxFloors.Text = ResString.strGeschoss;
			groupBoxFloors.Location = new Point(8, 8);
			groupBoxFloors.Size = new Size(330, 400);
			groupBoxFloors.Controls.AddRange(new Control[] { labelFloorCount, numFloorCount, labelFloorHeight, numFloorHeight, labelLowestFloor, numLowestFloor, gridFloors });
			labelFloorCount.Text = "Anzahl Geschosse";
			labelFloorCount.Location = new Point(10, 24);
			labelFloorCount.Size = new Size(170, 20);
			numFloorCount.Name = "numFloorCount";
			numFloorCount.Location = new Point(190, 22);
			numFloorCount.Size = new Size(80, 20);
			numFloorCount.Minimum = DlgWizard_Floors_Data.m_nMinFloorCount;
			numFloorCount.Maximum = DlgWizard_Floors_Data.m_nMaxFloorCount;
			numFloorCount.ValueChanged += numFloorCount_ValueChanged;
			labelFloorHeight.Text = "Geschosshöhe [m]";
			labelFloorHeight.Location = new Point(10, 52);
			labelFloorHeight.Size = new Size(170, 20);
			numFloorHeight.Name = "numFloorHeight";
			numFloorHeight.Location = new Point(190, 50);
			numFloorHeight.Size = new Size(80, 20);
			numFloorHeight.DecimalPlaces = DlgWizard_Floors_Data.m_nDefaultDecimalPlaces;
			numFloorHeight.Increment = DlgWizard_Floors_Data.m_nDefaultIncrement;
			numFloorHeight.Minimum = DlgWizard_Floors_Data.m_nMinFloorHeight;
			numFloorHeight.Maximum = DlgWizard_Floors_Data.m_nMaxFloorHeight;
			numFloorHeight.ValueChanged += numFloorHeight_ValueChanged;
			labelLowestFloor.Text = "Anzahl Untergeschosse";
			labelLowestFloor.Location = new Point(10, 80);
			labelLowestFloor.Size = new Size(170, 20);
			numLowestFloor.Name = "numLowestFloor";
			numLowestFloor.Location = new Point(190, 78);
			numLowestFloor.Size = new Size(80, 20);
			numLowestFloor.Minimum = 0;
			numLowestFloor.ValueChanged += numLowestFloor_ValueChanged;
			gridFloors.Name = "gridFloors";
			gridFloors.Location = new Point(10, 110);
			gridFloors.Size = new Size(310, 280);
			gridFloors.AllowUserToAddRows = false;
			gridFloors.AllowUserToDeleteRows = false;
			gridFloors.RowHeadersVisible = false;
			gridFloors.Columns.Add("colFloor", ResString.strGeschoss);
			gridFloors.Columns.Add("colHeight", ResString.strHoehe);
			gridFloors.Columns[0].ReadOnly = true;
			gridFloors.Columns[0].Width = 180;

			groupBoxStrands.Text = ResString.strStrand;
			groupBoxStrands.Location = new Point(346, 8);
			groupBoxStrands.Size = new Size(330, 400);
			groupBoxStrands.Controls.AddRange(new Control[] { labelStrandCount, numStrandCount, labelStrandPrefix, textStrandPrefix, gridStrands });
			labelStrandCount.Text = "Anzahl Stränge";
			labelStrandCount.Location = new Point(10, 24);
			labelStrandCount.Size = new Size(170, 20);
			numStrandCount.Name = "numStrandCount";
			numStrandCount.Location = new Point(190, 22);
			numStrandCount.Size = new Size(80, 20);
			numStrandCount.Minimum = DlgWizard_Strands_Data.m_nMinStrandCount;
			numStrandCount.Maximum = DlgWizard_Strands_Data.m_nMaxStrandCount;
			numStrandCount.ValueChanged += numStrandCount_ValueChanged;
			labelStrandPrefix.Text = "Bezeichnung";
			labelStrandPrefix.Location = new Point(10, 52);
			labelStrandPrefix.Size = new Size(170, 20);
			textStrandPrefix.Name = "textStrandPrefix";
			textStrandPrefix.Location = new Point(190, 50);
			textStrandPrefix.Size = new Size(130, 20);
			textStrandPrefix.TextChanged += textStrandPrefix_TextChanged;
			gridStrands.Name = "gridStrands";
			gridStrands.Location = new Point(10, 110);
			gridStrands.Size = new Size(310, 280);
			gridStrands.AllowUserToAddRows = false;
			gridStrands.AllowUserToDeleteRows = false;
			gridStrands.RowHeadersVisible = false;
			gridStrands.Columns.Add("colNr", "Nr.");
			gridStrands.Columns.Add("colLabel", ResString.strStrand);
			gridStrands.Columns[0].ReadOnly = true;
			gridStrands.Columns[1].Width = 180;

			Controls.Add(groupBoxFloors);
			Controls.Add(groupBoxStrands);
			Name = "DlgWizard_Strands";
			Size = new Size(690, 420);
			ResumeLayout(false);
		}
	}
}
