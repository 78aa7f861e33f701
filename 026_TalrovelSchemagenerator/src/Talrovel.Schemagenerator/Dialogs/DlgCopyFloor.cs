/*
 * Lets the user pick where the editor's floor is copied to. DlgCopyFloor fills one list with the
 * level labels and one with the strand labels, each headed by an "all" entry. It exposes the
 * choice as a floor index, a strand and the matching Handler_Floor, where null or -1 means all.
 * DlgProcessBar takes those values and, once shown, runs
 * Handler_StrandCollection.copyStrandAndFloor on the UI thread, then closes itself with OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Kopieren der Etage aus dem Etageneditor in das Gebäude: Ziel ist ein Geschoss oder alle, ein Strang oder alle.
	/// </summary>
	public class DlgCopyFloor : Form
	{
		private StrandCollectionData m_data;
		private Handler_Floor m_handlerFloorSource;
		private ComboBox cbFloor;
		private ComboBox cbStrand;

		public DlgCopyFloor(StrandCollectionData data, Handler_Floor handlerFloorSource)
		{
			m_data = data;
			m_handlerFloorSource = handlerFloorSource;

			Label labelText = new Label();
			labelText.Text = ResString.strCopyDlg_Kopiere + " " + ResString.strCopyDlg_das + " " + ResString.strGeschoss;
			labelText.Location = new Point(12, 12);
			labelText.Size = new Size(300, 18);
			Label labelFloor = new Label();
			labelFloor.Text = ResString.strGeschoss;
			labelFloor.Location = new Point(12, 40);
			labelFloor.Size = new Size(100, 18);
			cbFloor = new ComboBox();
			cbFloor.Name = "cbFloor";
			cbFloor.DropDownStyle = ComboBoxStyle.DropDownList;
			cbFloor.Location = new Point(120, 38);
			cbFloor.Size = new Size(190, 21);
			// The "all" entry sits at combo index 0, so every level or strand is one place behind
			// its list index; the properties below undo this offset.
			cbFloor.Items.Add(ResString.strCopyDlg_alle_Geschosse);
			// Listed in m_LevelList order, which runs from the top level down.
			foreach (Level level in data.m_objLevels.m_LevelList)
			{
				cbFloor.Items.Add(level.m_objLevelData.m_strLevelLabel);
			}
			cbFloor.SelectedIndex = 0;
			Label labelStrand = new Label();
			labelStrand.Text = ResString.strStrand;
			labelStrand.Location = new Point(12, 68);
			labelStrand.Size = new Size(100, 18);
			cbStrand = new ComboBox();
			cbStrand.Name = "cbStrand";
			cbStrand.DropDownStyle = ComboBoxStyle.DropDownList;
			cbStrand.Location = new Point(120, 66);
			cbStrand.Size = new Size(190, 21);
			cbStrand.Items.Add(ResString.strCopyDlg_alle_Straenge);
			foreach (Handler_Strand strand in data.m_StrandList)
			{
				cbStrand.Items.Add(strand.m_objCable.m_objCableData.m_strCableLabel);
			}
			cbStrand.SelectedIndex = 0;
			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.Name = "btnOK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(154, 100);
			Button btnCancel = new Button();
			btnCancel.Text = "Abbrechen";
			btnCancel.Name = "btnCancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(235, 100);
			Controls.AddRange(new Control[] { labelText, labelFloor, cbFloor, labelStrand, cbStrand, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			Text = ResString.strCopyDlg_Kopiere;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(322, 134);
		}

		/// <summary>
		/// Index des Zielgeschosses (0 = oberstes), -1 für alle Geschosse
		/// </summary>
		public int TargetFloorIndex
		{
			// Example: the third entry (index 2) is the level at list index 1, and the "all" entry
			// gives -1.
			get { return cbFloor.SelectedIndex - 1; }
			set { cbFloor.SelectedIndex = value + 1; }
		}

		/// <summary>
		/// Zielstrang oder null für alle Stränge
		/// </summary>
		public Handler_Strand TargetStrand
		{
			get
			{
				// Also covers -1, when nothing is selected.
				if (cbStrand.SelectedIndex <= 0)
					return null;
				return (Handler_Strand)m_data.m_StrandList[cbStrand.SelectedIndex - 1];
			}
			// A strand not in the list gives IndexOf -1, so the combo falls back to "all"; null
			// does the same.
			set { cbStrand.SelectedIndex = m_data.m_StrandList.IndexOf(value) + 1; }
		}

		/// <summary>
		/// Zieletage (im Zielstrang, sonst im ersten Strang) oder null für alle Geschosse
		/// </summary>
		public Handler_Floor TargetFloor
		{
			get
			{
				int nFloorIndex = TargetFloorIndex;
				// With all levels chosen, or with no strands at all, there is no single target
				// floor.
				if (nFloorIndex < 0 || m_data.m_StrandList.Count == 0)
					return null;
				Handler_Strand strand = TargetStrand;
				if (strand == null)
					strand = (Handler_Strand)m_data.m_StrandList[0];
				// Uses the same index in the strand's floor list as in the level list; both are
				// counted from the top.
				return (Handler_Floor)strand.m_Data.m_FloorList[nFloorIndex];
			}
		}
	}

	/// <summary>
	/// Führt das Kopieren der Etage auf die gewählten Ziele aus und zeigt solange einen Hinweis.
	/// </summary>
	public class DlgProcessBar : Form
	{
		/// <summary>
		/// The constructor arguments are kept here only until the Shown event uses them.
		/// </summary>
		private Handler_StrandCollection m_handlerStrandCollection;
		private Handler_Floor m_handlerFloorSource;
		private Handler_Floor m_handlerFloorTarget;
		private int m_nHandlerFloorTargetIndex;
		private Handler_Strand m_handlerStrandTarget;

		public DlgProcessBar(Handler_StrandCollection handlerStrandCollection, Handler_Floor handlerFloorSource,
			Handler_Floor handlerFloorTarget, int nHandlerFloorTargetIndex, Handler_Strand handlerStrandTarget)
		{
			m_handlerStrandCollection = handlerStrandCollection;
			m_handlerFloorSource = handlerFloorSource;
			m_handlerFloorTarget = handlerFloorTarget;
			m_nHandlerFloorTargetIndex = nHandlerFloorTargetIndex;
			m_handlerStrandTarget = handlerStrandTarget;

			Label labelText = new Label();
			labelText.Text = ResString.strCopyDlg_Kopiere + " ...";
			labelText.Location = new Point(12, 12);
			labelText.Size = new Size(280, 20);
			Controls.Add(labelText);
			Text = ResString.strCopyDlg_Kopiere;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ControlBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(304, 44);
			Shown += DlgProcessBar_Shown;
		}

		private void DlgProcessBar_Shown(object sender, System.EventArgs e)
		{
			// Paints the label before the copy blocks the thread; otherwise the dialog would show
			// empty while copying.
			Refresh();
			m_handlerStrandCollection.copyStrandAndFloor(m_handlerFloorSource, m_handlerFloorTarget, m_nHandlerFloorTargetIndex, m_handlerStrandTarget);
			// Setting DialogResult on a modal form ends ShowDialog with OK.
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
