/*
 * Lets the user edit the stored program path: the text box starts with the path read through the
 * Gpc instance, the browse button copies a chosen file name into it, and OK writes the text back.
 */
using System;
using System.Windows.Forms;

namespace Talrovel.SimulationBase.GPC
{
    public partial class DlgOptions : Form
    {
        private readonly Gpc _gpc;

        public DlgOptions(Gpc gpc)
        {
            InitializeComponent();
            _gpc = gpc;

            tbCAPS.Text = gpc.GetGpcPath();
        }

        private void btnCAPSSelect_Click(object sender, EventArgs e)
        {
            if (ofdCAPS.ShowDialog(this) == DialogResult.OK)
            {
                tbCAPS.Text = ofdCAPS.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // This runs only on OK, so Cancel or closing the dialog leaves the options file
            // untouched.
            _gpc.SetGpcPath(tbCAPS.Text);
        }
    }
}
