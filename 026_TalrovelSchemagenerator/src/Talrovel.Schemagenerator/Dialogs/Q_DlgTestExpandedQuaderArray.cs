/*
 * Form that shows a given expanded quader array in a white, auto-scrolling panel filling the
 * client area, with the form itself as the preview control's parent. Its mouse callback is empty,
 * so unlike the property page, dragging does not scroll here.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Vorschau des erzeugten Schemas (aufgeweitetes Quader-Array)
	/// </summary>
	public class Q_DlgTestExpandedQuaderArray : Form, I_CtrExpandedQuaderParent
	{
		private Panel panelPreview;
		private Q_CtrExpandedQuaderArray m_ctr_eqa;

		public Q_DlgTestExpandedQuaderArray(Q_ExpandedQuaderArray eqa)
		{
			panelPreview = new Panel();
			panelPreview.Dock = DockStyle.Fill;
			panelPreview.AutoScroll = true;
			panelPreview.BackColor = Color.White;
			Controls.Add(panelPreview);
			m_ctr_eqa = new Q_CtrExpandedQuaderArray(this);
			panelPreview.Controls.Add(m_ctr_eqa);
			m_ctr_eqa.SetNewExpandedQuaderArray(eqa);
			m_ctr_eqa.Enabled = true;
			Text = ResString.strAppName;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			ClientSize = new Size(800, 600);
		}

		public void ReceiveMouseMoveFromCtrExpandedQuaderParent(MouseEventArgs e)
		{
		}
	}
}
