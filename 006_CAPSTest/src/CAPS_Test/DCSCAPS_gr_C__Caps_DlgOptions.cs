/*
 * A modal dialog for editing the stored program path. The constructor fills the text box from
 * CAPS.GetCAPSPath, the browse button replaces the text with the chosen file, and only OK writes
 * the text back through SetCAPSPath. Cancel stores nothing.
 */
namespace Talrovel.SimulationBase.CAPS
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Talrovel.SimulationBase.CAPS.Properties;

public class DlgOptions : Form
{
    private CAPS caps;
    private IContainer components;
    private Button btnCancel;
    private Button btnCAPSSelect;
    private Button btnOK;
    private GroupBox groupBox1;
    private Label label1;
    private OpenFileDialog ofdCAPS;
    private string optionfile = string.Empty;
    private TextBox tbCAPS;

    public DlgOptions(CAPS caps)
    {
        this.InitializeComponent();
        this.caps = caps;
        this.tbCAPS.Text = caps.GetCAPSPath();
    }

    private void btnCAPSSelect_Click(object sender, EventArgs e)
    {
        if (this.ofdCAPS.ShowDialog(this) == DialogResult.OK)
        {
            this.tbCAPS.Text = this.ofdCAPS.FileName;
        }
    }

    /// <summary>
    /// The text is saved exactly as typed, without checking that the file exists. CAPS.Init decides
    /// availability afterwards.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
        this.caps.SetCAPSPath(this.tbCAPS.Text);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(DlgOptions));
        this.groupBox1 = new GroupBox();
        this.btnCAPSSelect = new Button();
        this.tbCAPS = new TextBox();
        this.label1 = new Label();
        this.btnOK = new Button();
        this.btnCancel = new Button();
        this.ofdCAPS = new OpenFileDialog();
        this.groupBox1.SuspendLayout();
        this.SuspendLayout();
        // 
        // groupBox1
        // 
        this.groupBox1.AccessibleDescription = null;
        this.groupBox1.AccessibleName = null;
        resources.ApplyResources(this.groupBox1, "groupBox1");
        this.groupBox1.BackgroundImage = null;
        this.groupBox1.Controls.Add(this.btnCAPSSelect);
        this.groupBox1.Controls.Add(this.tbCAPS);
        this.groupBox1.Controls.Add(this.label1);
        this.groupBox1.Font = null;
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.TabStop = false;
        // 
        // btnCAPSSelect
        // 
        this.btnCAPSSelect.AccessibleDescription = null;
        this.btnCAPSSelect.AccessibleName = null;
        resources.ApplyResources(this.btnCAPSSelect, "btnCAPSSelect");
        this.btnCAPSSelect.BackgroundImage = null;
        this.btnCAPSSelect.Font = null;
        this.btnCAPSSelect.Name = "btnCAPSSelect";
        this.btnCAPSSelect.UseVisualStyleBackColor = true;
        this.btnCAPSSelect.Click += new EventHandler(this.btnCAPSSelect_Click);
        // 
        // tbCAPS
        // 
        this.tbCAPS.AccessibleDescription = null;
        this.tbCAPS.AccessibleName = null;
        resources.ApplyResources(this.tbCAPS, "tbCAPS");
        this.tbCAPS.BackgroundImage = null;
        this.tbCAPS.Font = null;
        this.tbCAPS.Name = "tbCAPS";
        // 
        // label1
        // 
        this.label1.AccessibleDescription = null;
        this.label1.AccessibleName = null;
        resources.ApplyResources(this.label1, "label1");
        this.label1.Font = null;
        this.label1.Name = "label1";
        // 
        // btnOK
        // 
        this.btnOK.AccessibleDescription = null;
        this.btnOK.AccessibleName = null;
        resources.ApplyResources(this.btnOK, "btnOK");
        this.btnOK.BackgroundImage = null;
        this.btnOK.DialogResult = DialogResult.OK;
        this.btnOK.Font = null;
        this.btnOK.Name = "btnOK";
        this.btnOK.UseVisualStyleBackColor = true;
        this.btnOK.Click += new EventHandler(this.btnOK_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.AccessibleDescription = null;
        this.btnCancel.AccessibleName = null;
        resources.ApplyResources(this.btnCancel, "btnCancel");
        this.btnCancel.BackgroundImage = null;
        this.btnCancel.DialogResult = DialogResult.Cancel;
        this.btnCancel.Font = null;
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        // 
        // ofdCAPS
        // 
        this.ofdCAPS.DefaultExt = "exe";
        this.ofdCAPS.FileName = "WinCAPS.exe";
        resources.ApplyResources(this.ofdCAPS, "ofdCAPS");
        // 
        // DlgOptions
        // 
        this.AcceptButton = this.btnOK;
        this.AccessibleDescription = null;
        this.AccessibleName = null;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackgroundImage = null;
        this.CancelButton = this.btnCancel;
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnOK);
        this.Controls.Add(this.groupBox1);
        this.Font = null;
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.Icon = null;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "DlgOptions";
        this.ShowInTaskbar = false;
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.ResumeLayout(false);
    }
}
}
