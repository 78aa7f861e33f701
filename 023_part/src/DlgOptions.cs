/*
 * Shows the path stored by the given QUICKSELECT instance in a text box and lets the user replace
 * it by picking a file; the text is written back only when OK is clicked, so Cancel keeps the
 * stored path.
 */
using System;
using System.Windows.Forms;

namespace Talrovel.SimulationBase.QUICKSELECT
{
    public partial class DlgOptions : Form
    {
        private QUICKSELECT quickSelect = null;
        private string optionfile = string.Empty;

        public DlgOptions(QUICKSELECT quickSelect)
        {
            InitializeComponent();
            this.quickSelect = quickSelect;
            this.tbCAPS.Text = quickSelect.GetQUICKSELECTPath();
        }

        private void btnCAPSSelect_Click(object sender, EventArgs e)
        {
            if( ofdQUICKSELECT.ShowDialog(this) == DialogResult.OK )
                tbCAPS.Text = ofdQUICKSELECT.FileName;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Saves the text as typed, without checking it, and an empty box stores an empty path.
            quickSelect.SetQUICKSELECTPath(tbCAPS.Text);
        }
    }
}
