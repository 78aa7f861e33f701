namespace Talrovel.Schemagenerator
{
    partial class DlgWizard_PropAW
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgWizard_PropAW));
            System.Windows.Forms.GroupBox groupStrandArma = new System.Windows.Forms.GroupBox();
            this.checkBoxUseDoubleBranch = new System.Windows.Forms.CheckBox();
            this.radiobranch45 = new System.Windows.Forms.RadioButton();
            this.radiobranch885 = new System.Windows.Forms.RadioButton();
            System.Windows.Forms.GroupBox groupBoxAllocation = new System.Windows.Forms.GroupBox();
            this.checkBoxOnlyConnection = new System.Windows.Forms.CheckBox();
            this.radioallocBottom = new System.Windows.Forms.RadioButton();
            this.radioallocTop = new System.Windows.Forms.RadioButton();
            this.groupBoxPreview = new System.Windows.Forms.GroupBox();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.groupAccess = new System.Windows.Forms.GroupBox();
            this.checkBoxPipeCoupling = new System.Windows.Forms.CheckBox();
            this.checkBoxFireProtection = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxGroundConnection = new System.Windows.Forms.CheckBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            groupStrandArma.SuspendLayout();
            groupBoxAllocation.SuspendLayout();
            this.groupBoxPreview.SuspendLayout();
            this.groupAccess.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupStrandArma
            // 
            resources.ApplyResources(groupStrandArma, "groupStrandArma");
            groupStrandArma.Controls.Add(this.checkBoxUseDoubleBranch);
            groupStrandArma.Controls.Add(this.radiobranch45);
            groupStrandArma.Controls.Add(this.radiobranch885);
            this.helpProvider1.SetHelpKeyword(groupStrandArma, null);
            this.helpProvider1.SetHelpNavigator(groupStrandArma, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupStrandArma.HelpNavigator"))));
            this.helpProvider1.SetHelpString(groupStrandArma, null);
            groupStrandArma.Name = "groupStrandArma";
            this.helpProvider1.SetShowHelp(groupStrandArma, ((bool)(resources.GetObject("groupStrandArma.ShowHelp"))));
            groupStrandArma.TabStop = false;
            // 
            // checkBoxUseDoubleBranch
            // 
            resources.ApplyResources(this.checkBoxUseDoubleBranch, "checkBoxUseDoubleBranch");
            this.checkBoxUseDoubleBranch.Checked = true;
            this.checkBoxUseDoubleBranch.CheckState = System.Windows.Forms.CheckState.Checked;
            this.helpProvider1.SetHelpKeyword(this.checkBoxUseDoubleBranch, null);
            this.helpProvider1.SetHelpNavigator(this.checkBoxUseDoubleBranch, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkBoxUseDoubleBranch.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.checkBoxUseDoubleBranch, null);
            this.checkBoxUseDoubleBranch.Name = "checkBoxUseDoubleBranch";
            this.helpProvider1.SetShowHelp(this.checkBoxUseDoubleBranch, ((bool)(resources.GetObject("checkBoxUseDoubleBranch.ShowHelp"))));
            this.checkBoxUseDoubleBranch.UseVisualStyleBackColor = true;
            this.checkBoxUseDoubleBranch.CheckedChanged += new System.EventHandler(this.checkBoxUseDoubleBranch_CheckedChanged);
            // 
            // radiobranch45
            // 
            resources.ApplyResources(this.radiobranch45, "radiobranch45");
            this.helpProvider1.SetHelpKeyword(this.radiobranch45, null);
            this.helpProvider1.SetHelpNavigator(this.radiobranch45, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radiobranch45.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.radiobranch45, null);
            this.radiobranch45.Name = "radiobranch45";
            this.helpProvider1.SetShowHelp(this.radiobranch45, ((bool)(resources.GetObject("radiobranch45.ShowHelp"))));
            this.radiobranch45.UseVisualStyleBackColor = true;
            this.radiobranch45.CheckedChanged += new System.EventHandler(this.radiobranch45_CheckedChanged);
            // 
            // radiobranch885
            // 
            resources.ApplyResources(this.radiobranch885, "radiobranch885");
            this.radiobranch885.Checked = true;
            this.helpProvider1.SetHelpKeyword(this.radiobranch885, null);
            this.helpProvider1.SetHelpNavigator(this.radiobranch885, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radiobranch885.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.radiobranch885, null);
            this.radiobranch885.Name = "radiobranch885";
            this.helpProvider1.SetShowHelp(this.radiobranch885, ((bool)(resources.GetObject("radiobranch885.ShowHelp"))));
            this.radiobranch885.TabStop = true;
            this.radiobranch885.UseVisualStyleBackColor = true;
            this.radiobranch885.CheckedChanged += new System.EventHandler(this.radiobranch885_CheckedChanged);
            // 
            // groupBoxAllocation
            // 
            resources.ApplyResources(groupBoxAllocation, "groupBoxAllocation");
            groupBoxAllocation.Controls.Add(this.checkBoxOnlyConnection);
            groupBoxAllocation.Controls.Add(this.radioallocBottom);
            groupBoxAllocation.Controls.Add(this.radioallocTop);
            this.helpProvider1.SetHelpKeyword(groupBoxAllocation, null);
            this.helpProvider1.SetHelpNavigator(groupBoxAllocation, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBoxAllocation.HelpNavigator"))));
            this.helpProvider1.SetHelpString(groupBoxAllocation, null);
            groupBoxAllocation.Name = "groupBoxAllocation";
            this.helpProvider1.SetShowHelp(groupBoxAllocation, ((bool)(resources.GetObject("groupBoxAllocation.ShowHelp"))));
            groupBoxAllocation.TabStop = false;
            // 
            // checkBoxOnlyConnection
            // 
            resources.ApplyResources(this.checkBoxOnlyConnection, "checkBoxOnlyConnection");
            this.helpProvider1.SetHelpKeyword(this.checkBoxOnlyConnection, null);
            this.helpProvider1.SetHelpNavigator(this.checkBoxOnlyConnection, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkBoxOnlyConnection.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.checkBoxOnlyConnection, null);
            this.checkBoxOnlyConnection.Name = "checkBoxOnlyConnection";
            this.helpProvider1.SetShowHelp(this.checkBoxOnlyConnection, ((bool)(resources.GetObject("checkBoxOnlyConnection.ShowHelp"))));
            this.checkBoxOnlyConnection.UseVisualStyleBackColor = true;
            this.checkBoxOnlyConnection.CheckedChanged += new System.EventHandler(this.checkBoxOnlyConnection_CheckedChanged);
            // 
            // radioallocBottom
            // 
            resources.ApplyResources(this.radioallocBottom, "radioallocBottom");
            this.helpProvider1.SetHelpKeyword(this.radioallocBottom, null);
            this.helpProvider1.SetHelpNavigator(this.radioallocBottom, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioallocBottom.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.radioallocBottom, null);
            this.radioallocBottom.Name = "radioallocBottom";
            this.helpProvider1.SetShowHelp(this.radioallocBottom, ((bool)(resources.GetObject("radioallocBottom.ShowHelp"))));
            this.radioallocBottom.UseVisualStyleBackColor = true;
            this.radioallocBottom.CheckedChanged += new System.EventHandler(this.radioallocBottom_CheckedChanged);
            // 
            // radioallocTop
            // 
            resources.ApplyResources(this.radioallocTop, "radioallocTop");
            this.radioallocTop.Checked = true;
            this.helpProvider1.SetHelpKeyword(this.radioallocTop, null);
            this.helpProvider1.SetHelpNavigator(this.radioallocTop, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioallocTop.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.radioallocTop, null);
            this.radioallocTop.Name = "radioallocTop";
            this.helpProvider1.SetShowHelp(this.radioallocTop, ((bool)(resources.GetObject("radioallocTop.ShowHelp"))));
            this.radioallocTop.TabStop = true;
            this.radioallocTop.UseVisualStyleBackColor = true;
            this.radioallocTop.CheckedChanged += new System.EventHandler(this.radioallocTop_CheckedChanged);
            // 
            // groupBoxPreview
            // 
            resources.ApplyResources(this.groupBoxPreview, "groupBoxPreview");
            this.groupBoxPreview.Controls.Add(this.panelPreview);
            this.helpProvider1.SetHelpKeyword(this.groupBoxPreview, null);
            this.helpProvider1.SetHelpNavigator(this.groupBoxPreview, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBoxPreview.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.groupBoxPreview, null);
            this.groupBoxPreview.Name = "groupBoxPreview";
            this.helpProvider1.SetShowHelp(this.groupBoxPreview, ((bool)(resources.GetObject("groupBoxPreview.ShowHelp"))));
            this.groupBoxPreview.TabStop = false;
            // 
            // panelPreview
            // 
            resources.ApplyResources(this.panelPreview, "panelPreview");
            this.helpProvider1.SetHelpKeyword(this.panelPreview, null);
            this.helpProvider1.SetHelpNavigator(this.panelPreview, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panelPreview.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.panelPreview, null);
            this.panelPreview.Name = "panelPreview";
            this.helpProvider1.SetShowHelp(this.panelPreview, ((bool)(resources.GetObject("panelPreview.ShowHelp"))));
            this.panelPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelPreview_MouseMove);
            // 
            // groupAccess
            // 
            resources.ApplyResources(this.groupAccess, "groupAccess");
            this.groupAccess.Controls.Add(this.checkBoxPipeCoupling);
            this.groupAccess.Controls.Add(this.checkBoxFireProtection);
            this.helpProvider1.SetHelpKeyword(this.groupAccess, null);
            this.helpProvider1.SetHelpNavigator(this.groupAccess, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupAccess.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.groupAccess, null);
            this.groupAccess.Name = "groupAccess";
            this.helpProvider1.SetShowHelp(this.groupAccess, ((bool)(resources.GetObject("groupAccess.ShowHelp"))));
            this.groupAccess.TabStop = false;
            // 
            // checkBoxPipeCoupling
            // 
            resources.ApplyResources(this.checkBoxPipeCoupling, "checkBoxPipeCoupling");
            this.checkBoxPipeCoupling.Checked = true;
            this.checkBoxPipeCoupling.CheckState = System.Windows.Forms.CheckState.Checked;
            this.helpProvider1.SetHelpKeyword(this.checkBoxPipeCoupling, null);
            this.helpProvider1.SetHelpNavigator(this.checkBoxPipeCoupling, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkBoxPipeCoupling.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.checkBoxPipeCoupling, null);
            this.checkBoxPipeCoupling.Name = "checkBoxPipeCoupling";
            this.helpProvider1.SetShowHelp(this.checkBoxPipeCoupling, ((bool)(resources.GetObject("checkBoxPipeCoupling.ShowHelp"))));
            this.checkBoxPipeCoupling.UseVisualStyleBackColor = true;
            this.checkBoxPipeCoupling.CheckedChanged += new System.EventHandler(this.checkBoxPipeCoupling_CheckedChanged);
            // 
            // checkBoxFireProtection
            // 
            resources.ApplyResources(this.checkBoxFireProtection, "checkBoxFireProtection");
            this.checkBoxFireProtection.Checked = true;
            this.checkBoxFireProtection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.helpProvider1.SetHelpKeyword(this.checkBoxFireProtection, null);
            this.helpProvider1.SetHelpNavigator(this.checkBoxFireProtection, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkBoxFireProtection.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.checkBoxFireProtection, null);
            this.checkBoxFireProtection.Name = "checkBoxFireProtection";
            this.helpProvider1.SetShowHelp(this.checkBoxFireProtection, ((bool)(resources.GetObject("checkBoxFireProtection.ShowHelp"))));
            this.checkBoxFireProtection.UseVisualStyleBackColor = true;
            this.checkBoxFireProtection.CheckedChanged += new System.EventHandler(this.checkBoxFireProtection_CheckedChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.checkBoxGroundConnection);
            this.helpProvider1.SetHelpKeyword(this.groupBox1, null);
            this.helpProvider1.SetHelpNavigator(this.groupBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox1.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.groupBox1, null);
            this.groupBox1.Name = "groupBox1";
            this.helpProvider1.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.groupBox1.TabStop = false;
            // 
            // checkBoxGroundConnection
            // 
            resources.ApplyResources(this.checkBoxGroundConnection, "checkBoxGroundConnection");
            this.helpProvider1.SetHelpKeyword(this.checkBoxGroundConnection, null);
            this.helpProvider1.SetHelpNavigator(this.checkBoxGroundConnection, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkBoxGroundConnection.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.checkBoxGroundConnection, null);
            this.checkBoxGroundConnection.Name = "checkBoxGroundConnection";
            this.helpProvider1.SetShowHelp(this.checkBoxGroundConnection, ((bool)(resources.GetObject("checkBoxGroundConnection.ShowHelp"))));
            this.checkBoxGroundConnection.UseVisualStyleBackColor = true;
            this.checkBoxGroundConnection.CheckedChanged += new System.EventHandler(this.checkBoxGroundConnection_CheckedChanged);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = null;
            // 
            // DlgWizard_PropAW
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxPreview);
            this.Controls.Add(groupBoxAllocation);
            this.Controls.Add(groupStrandArma);
            this.Controls.Add(this.groupAccess);
            this.Controls.Add(this.groupBox1);
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this, null);
            this.Name = "DlgWizard_PropAW";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.DlgWizard_PropAW_Load);
            groupStrandArma.ResumeLayout(false);
            groupStrandArma.PerformLayout();
            groupBoxAllocation.ResumeLayout(false);
            groupBoxAllocation.PerformLayout();
            this.groupBoxPreview.ResumeLayout(false);
            this.groupAccess.ResumeLayout(false);
            this.groupAccess.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxPreview;
        private System.Windows.Forms.Panel panelPreview;
        private System.Windows.Forms.GroupBox groupAccess;
        private System.Windows.Forms.CheckBox checkBoxFireProtection;
        private System.Windows.Forms.CheckBox checkBoxPipeCoupling;
        private System.Windows.Forms.RadioButton radiobranch45;
        private System.Windows.Forms.RadioButton radiobranch885;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxGroundConnection;
        private System.Windows.Forms.CheckBox checkBoxUseDoubleBranch;
        private System.Windows.Forms.RadioButton radioallocTop;
        private System.Windows.Forms.RadioButton radioallocBottom;
        private System.Windows.Forms.CheckBox checkBoxOnlyConnection;
        private System.Windows.Forms.HelpProvider helpProvider1;


    }
}
