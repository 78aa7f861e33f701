/*
 * Edits a DCSPrintProps in place. The constructor copies its fields into the controls, and
 * UpdateControls keeps the flow path group and filter box enabled to match. OK writes everything
 * back, so Cancel leaves the object unchanged.
 */
using System;
using System.Windows.Forms;

namespace Talrovel.SimulationBase
{
    /// <summary>
    /// Dialog zu den Druckeinstellungen der Simulation.
    /// </summary>
    public class DlgPrintProps : Form
    {
        private readonly DCSPrintProps printProps;

        private GroupBox gbContent;
        private CheckBox cbOverview;
        private CheckBox cbProjectState;
        private CheckBox cbChangeLog;
        private CheckBox cbPumps;
        private CheckBox cbFlowpathes;
        private CheckBox cbThermValveList;
        private CheckBox cbStaticValveList;
        private GroupBox gbFlowpathes;
        private RadioButton rbAll;
        private RadioButton rbBad;
        private RadioButton rbMinTemp;
        private RadioButton rbList;
        private TextBox tbFilter;
        private Button btnOK;
        private Button btnCancel;

        public DlgPrintProps(DCSPrintProps printProps)
        {
            InitializeComponent();
            this.printProps = printProps;

            cbOverview.Checked = printProps.PrintOverview;
            cbProjectState.Checked = printProps.PrintProjectState;
            cbChangeLog.Checked = printProps.PrintChangeLog;
            cbPumps.Checked = printProps.PrintPumps;
            cbFlowpathes.Checked = printProps.PrintFlowpathes;
            cbThermValveList.Checked = printProps.PrintThermValveList;
            cbStaticValveList.Checked = printProps.PrintStaticValveList;
            // Radio buttons sharing a group box exclude each other, so one matching ListType
            // leaves exactly one checked.
            rbAll.Checked = printProps.ListType == FlowpathListType.All;
            rbBad.Checked = printProps.ListType == FlowpathListType.Bad;
            rbMinTemp.Checked = printProps.ListType == FlowpathListType.MinTemp;
            rbList.Checked = printProps.ListType == FlowpathListType.List;
            tbFilter.Text = printProps.FpFilter;
            // CheckedChanged fires only when a value changes; a false PrintFlowpathes would raise
            // nothing. This direct call sets the initial enabled state in every case.
            UpdateControls(this, EventArgs.Empty);
        }

        private void UpdateControls(object sender, EventArgs e)
        {
            // Disabling the group also disables its radio buttons and filter box.
            gbFlowpathes.Enabled = cbFlowpathes.Checked;
            tbFilter.Enabled = rbList.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            printProps.PrintOverview = cbOverview.Checked;
            printProps.PrintProjectState = cbProjectState.Checked;
            printProps.PrintChangeLog = cbChangeLog.Checked;
            printProps.PrintPumps = cbPumps.Checked;
            printProps.PrintFlowpathes = cbFlowpathes.Checked;
            printProps.PrintThermValveList = cbThermValveList.Checked;
            printProps.PrintStaticValveList = cbStaticValveList.Checked;
            // With no radio checked, the type falls back to All.
            if (rbBad.Checked)
                printProps.ListType = FlowpathListType.Bad;
            else if (rbMinTemp.Checked)
                printProps.ListType = FlowpathListType.MinTemp;
            else if (rbList.Checked)
                printProps.ListType = FlowpathListType.List;
            else
                printProps.ListType = FlowpathListType.All;
            // The filter is kept even when List is not chosen, so it reappears next time.
            printProps.FpFilter = tbFilter.Text;
        }

        #region Vom Designer generierter Code
        /// <summary>
        /// Places an auto-sized control at x 12 and the given y; the calls below step by 23 px.
        /// </summary>
        private static CheckBox CreateCheckBox(string text, int y)
        {
            CheckBox cb = new CheckBox();
            cb.AutoSize = true;
            cb.Location = new System.Drawing.Point(12, y);
            cb.Text = text;
            return cb;
        }

        private static RadioButton CreateRadioButton(string text, int y)
        {
            RadioButton rb = new RadioButton();
            rb.AutoSize = true;
            rb.Location = new System.Drawing.Point(12, y);
            rb.Text = text;
            return rb;
        }

        /// <summary>
        /// Child coordinates are relative to their group box. tbFilter sits indented under rbList,
        /// and both CheckedChanged events share UpdateControls.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbContent = new GroupBox();
            this.cbOverview = CreateCheckBox("Übersicht", 20);
            this.cbProjectState = CreateCheckBox("Projektstatus", 43);
            this.cbChangeLog = CreateCheckBox("Änderungsprotokoll", 66);
            this.cbPumps = CreateCheckBox("Pumpen", 89);
            this.cbFlowpathes = CreateCheckBox("Fließwege", 112);
            this.cbThermValveList = CreateCheckBox("Liste der thermischen Ventile", 135);
            this.cbStaticValveList = CreateCheckBox("Liste der statischen Ventile", 158);
            this.gbFlowpathes = new GroupBox();
            this.rbAll = CreateRadioButton("Alle Fließwege", 20);
            this.rbBad = CreateRadioButton("Fließwege mit Meldungen", 43);
            this.rbMinTemp = CreateRadioButton("Fließwege mit der tiefsten Temperatur", 66);
            this.rbList = CreateRadioButton("Fließwege (IDs, durch ';' getrennt):", 89);
            this.tbFilter = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.gbContent.SuspendLayout();
            this.gbFlowpathes.SuspendLayout();
            this.SuspendLayout();
            //
            // gbContent
            //
            this.gbContent.Controls.AddRange(new Control[] { this.cbOverview, this.cbProjectState, this.cbChangeLog, this.cbPumps, this.cbFlowpathes, this.cbThermValveList, this.cbStaticValveList });
            this.gbContent.Location = new System.Drawing.Point(12, 12);
            this.gbContent.Size = new System.Drawing.Size(280, 188);
            this.gbContent.Text = "Inhalt";
            this.cbFlowpathes.CheckedChanged += new EventHandler(this.UpdateControls);
            //
            // gbFlowpathes
            //
            this.tbFilter.Location = new System.Drawing.Point(30, 112);
            this.tbFilter.Size = new System.Drawing.Size(238, 20);
            this.gbFlowpathes.Controls.AddRange(new Control[] { this.rbAll, this.rbBad, this.rbMinTemp, this.rbList, this.tbFilter });
            this.gbFlowpathes.Location = new System.Drawing.Point(12, 206);
            this.gbFlowpathes.Size = new System.Drawing.Size(280, 144);
            this.gbFlowpathes.Text = "Fließwege";
            this.rbList.CheckedChanged += new EventHandler(this.UpdateControls);
            //
            // btnOK
            //
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(136, 360);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(217, 360);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Abbrechen";
            //
            // DlgPrintProps
            //
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(304, 395);
            this.Controls.Add(this.gbContent);
            this.Controls.Add(this.gbFlowpathes);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Drucken";
            this.gbContent.ResumeLayout(false);
            this.gbContent.PerformLayout();
            this.gbFlowpathes.ResumeLayout(false);
            this.gbFlowpathes.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
