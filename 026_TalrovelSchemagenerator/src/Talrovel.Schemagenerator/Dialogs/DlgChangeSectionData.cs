/*
 * Edits one section's data. SetParentData loads the length, the bend count and the from-drawing
 * flag into the controls and positions the dialog. The checkbox disables the numeric fields while
 * the values come from the drawing. OK writes all three values back into the section's
 * SectionData, marks the section as modified when they differ from the defaults, and repaints the
 * floor view. SetParentData must run before the dialog is shown, because OK relies on the stored
 * section and view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Teilstreckendaten einer Leitung der Etage eingeben: Länge und Krümmungen oder aus der Zeichnung
	/// </summary>
	public class DlgChangeSectionData : Form
	{
		private FloorData m_floorData;
		private Ctr_Floor m_ctrFloor;
		private Section m_section;

		private CheckBox checkBoxFromDrawing;
		private Label labelLength;
		private NumericUpDown numLength;
		private Label labelAngles;
		private NumericUpDown numAngles;

		public DlgChangeSectionData()
		{
			checkBoxFromDrawing = new CheckBox();
			checkBoxFromDrawing.Name = "checkBoxFromDrawing";
			checkBoxFromDrawing.Text = "Länge und Krümmungen aus der Zeichnung";
			checkBoxFromDrawing.Location = new Point(12, 12);
			checkBoxFromDrawing.Size = new Size(300, 20);
			checkBoxFromDrawing.CheckedChanged += checkBoxFromDrawing_CheckedChanged;
			labelLength = new Label();
			labelLength.Text = "Länge [m]";
			labelLength.Location = new Point(12, 42);
			labelLength.Size = new Size(150, 18);
			numLength = new NumericUpDown();
			numLength.Name = "numLength";
			numLength.DecimalPlaces = 2;
			// Two decimals in steps of 0.1 m, up to 1000 m.
			numLength.Increment = 0.1M;
			numLength.Maximum = 1000;
			numLength.Location = new Point(170, 40);
			numLength.Size = new Size(90, 20);
			labelAngles = new Label();
			labelAngles.Text = "Anzahl Krümmungen";
			labelAngles.Location = new Point(12, 70);
			labelAngles.Size = new Size(150, 18);
			numAngles = new NumericUpDown();
			numAngles.Name = "numAngles";
			numAngles.Maximum = 100;
			numAngles.Location = new Point(170, 68);
			numAngles.Size = new Size(90, 20);
			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.Name = "btnOK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(156, 102);
			btnOK.Click += btnOK_Click;
			Button btnCancel = new Button();
			btnCancel.Text = "Abbrechen";
			btnCancel.Name = "btnCancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(237, 102);
			Controls.AddRange(new Control[] { checkBoxFromDrawing, labelLength, numLength, labelAngles, numAngles, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			Text = "Teilstreckendaten";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			// Manual, so the screen Location set in SetParentData is kept.
			StartPosition = FormStartPosition.Manual;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(324, 136);
		}

		/// <summary>
		/// Übergibt die Etage, ihre Ansicht, die zu bearbeitende Teilstrecke und die Bildschirmposition des Dialogs.
		/// </summary>
		public void SetParentData(FloorData floorData, Ctr_Floor ctrFloor, Section section, Point ptScreen)
		{
			m_floorData = floorData;
			m_ctrFloor = ctrFloor;
			m_section = section;
			Location = ptScreen;
			SectionData data = section.SectionData;
			checkBoxFromDrawing.Checked = data.m_bLengthFromDrawing;
			// NumericUpDown rejects values above Maximum, so larger stored values are cut: a
			// length of 1500.0 shows as 1000, and 150 bends show as 100.
			numLength.Value = Math.Min(numLength.Maximum, (decimal)data.m_dLength);
			numAngles.Value = Math.Min(numAngles.Maximum, data.m_nAngleCount);
			// Called directly because assigning Checked its current value raises no
			// CheckedChanged, which would leave the fields in the wrong enabled state.
			checkBoxFromDrawing_CheckedChanged(this, EventArgs.Empty);
		}

		private void checkBoxFromDrawing_CheckedChanged(object sender, EventArgs e)
		{
			numLength.Enabled = !checkBoxFromDrawing.Checked;
			numAngles.Enabled = !checkBoxFromDrawing.Checked;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			SectionData data = m_section.SectionData;
			data.m_bLengthFromDrawing = checkBoxFromDrawing.Checked;
			data.m_dLength = (double)numLength.Value;
			data.m_nAngleCount = (int)numAngles.Value;
			// geänderte Leitungen im Etageneditor markieren
			m_section.SetGoModify(data.Changed());
			m_ctrFloor.Refresh();
		}
	}
}
