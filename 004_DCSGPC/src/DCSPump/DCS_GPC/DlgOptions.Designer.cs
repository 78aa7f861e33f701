namespace Talrovel.SimulationBase.GPC
{
    partial class DlgOptions
    {
        System.ComponentModel.IContainer components;
        System.Windows.Forms.GroupBox groupBox1;
        System.Windows.Forms.Button btnCAPSSelect;
        System.Windows.Forms.TextBox tbCAPS;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.Button btnOK;
        System.Windows.Forms.Button btnCancel;
        System.Windows.Forms.OpenFileDialog ofdCAPS;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgOptions));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnCAPSSelect = new System.Windows.Forms.Button();
            this.tbCAPS = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ofdCAPS = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.btnCAPSSelect);
            this.groupBox1.Controls.Add(this.tbCAPS);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnCAPSSelect
            // 
            resources.ApplyResources(this.btnCAPSSelect, "btnCAPSSelect");
            this.btnCAPSSelect.Name = "btnCAPSSelect";
            this.btnCAPSSelect.UseVisualStyleBackColor = true;
            this.btnCAPSSelect.Click += new System.EventHandler(this.btnCAPSSelect_Click);
            // 
            // tbCAPS
            // 
            resources.ApplyResources(this.tbCAPS, "tbCAPS");
            this.tbCAPS.Name = "tbCAPS";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ofdCAPS
            // 
            this.ofdCAPS.DefaultExt = "exe";
            this.ofdCAPS.FileName = "GPISrvProgram.exe";
            resources.ApplyResources(this.ofdCAPS, "ofdCAPS");
            // 
            // DlgOptions
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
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
