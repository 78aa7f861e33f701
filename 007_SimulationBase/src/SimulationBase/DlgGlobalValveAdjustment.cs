/*
 * Sets one adjustment for all static valves and one for all thermal valves in a list. The
 * constructor fills the text boxes from the valves; OK parses the checked boxes in the current
 * culture, then checks each valve against its catalogue limits before writing.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Talrovel.SimulationBase.Properties;
using Talrovel.SimulationBase.Symbols;

namespace Talrovel.SimulationBase
{
    /// <summary>
    /// Dialog, der allen statischen bzw. allen thermischen Ventilen eines Speichers dieselbe Einstellung gibt.
    /// </summary>
    public class DlgGlobalValveAdjustment : Form
    {
        private readonly BaseValveList valves;

        private CheckBox cbValves;
        private TextBox tbValves;
        private CheckBox cbThermValves;
        private TextBox tbThermValves;
        private Button btnOK;
        private Button btnCancel;

        public DlgGlobalValveAdjustment(BaseValveList valves)
        {
            InitializeComponent();
            this.valves = valves;
            // Each valve overwrites its box, so a box shows the last valve of its kind. A kind
            // with no valve leaves its check box disabled.
            foreach (BaseValve valve in valves)
            {
                if (valve is ThermValve)
                    tbThermValves.Text = valve.Adjustment.ToString(CultureInfo.CurrentCulture);
                else
                    tbValves.Text = valve.Adjustment.ToString(CultureInfo.CurrentCulture);
            }
            cbValves.Enabled = tbValves.Text != string.Empty;
            cbThermValves.Enabled = tbThermValves.Text != string.Empty;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            double valveAdjustment = 0;
            double thermValveAdjustment = 0;
            // Only checked boxes are parsed, for example "2,5" under German culture. On failure,
            // DialogResult is reset to None so btnOK's OK result does not close the dialog.
            if ((cbValves.Checked && !double.TryParse(tbValves.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out valveAdjustment)) ||
                (cbThermValves.Checked && !double.TryParse(tbThermValves.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out thermValveAdjustment)))
            {
                MessageBox.Show(Resources.DlgGlobalValveAdjustment_InvalidValue, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.None;
                return;
            }

            foreach (BaseValve valve in valves)
            {
                bool thermValve = valve is ThermValve;
                if (thermValve ? !cbThermValves.Checked : !cbValves.Checked)
                    continue;

                double adjustment = thermValve ? thermValveAdjustment : valveAdjustment;
                // A valve outside its catalogue range gets a message and is skipped while the
                // others are still set; valves without DBValve are not range-checked.
                if (valve.DBValve != null && (adjustment < valve.DBValve.MinAdjustment || adjustment > valve.DBValve.MaxAdjustment))
                {
                    MessageBox.Show(string.Format(Resources.DlgGlobalValveAdjustment_OutOfRange, valve.Name, valve.Section.ID, valve.DBValve.MinAdjustment, valve.DBValve.MaxAdjustment),
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    continue;
                }
                // Thermal valves take the value as Adjustment and static ones as Pv; non-thermal
                // entries must be Valve for the cast.
                if (thermValve)
                    valve.Adjustment = adjustment;
                else
                    ((Valve)valve).Pv = adjustment;
            }
        }

        #region Vom Designer generierter Code
        /// <summary>
        /// btnOK carries DialogResult.OK, so the dialog closes after Click unless the handler
        /// resets it.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbValves = new CheckBox();
            this.tbValves = new TextBox();
            this.cbThermValves = new CheckBox();
            this.tbThermValves = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            //
            // cbValves
            //
            this.cbValves.AutoSize = true;
            this.cbValves.Location = new System.Drawing.Point(12, 15);
            this.cbValves.Text = "Statische Ventile einstellen auf:";
            //
            // tbValves
            //
            this.tbValves.Location = new System.Drawing.Point(260, 12);
            this.tbValves.Size = new System.Drawing.Size(60, 20);
            //
            // cbThermValves
            //
            this.cbThermValves.AutoSize = true;
            this.cbThermValves.Location = new System.Drawing.Point(12, 45);
            this.cbThermValves.Text = "Thermische Ventile einstellen auf (°C):";
            //
            // tbThermValves
            //
            this.tbThermValves.Location = new System.Drawing.Point(260, 42);
            this.tbThermValves.Size = new System.Drawing.Size(60, 20);
            //
            // btnOK
            //
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(164, 78);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(245, 78);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Abbrechen";
            //
            // DlgGlobalValveAdjustment
            //
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(332, 113);
            this.Controls.Add(this.cbValves);
            this.Controls.Add(this.tbValves);
            this.Controls.Add(this.cbThermValves);
            this.Controls.Add(this.tbThermValves);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Ventile global einstellen";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
