namespace Talrovel.Schemagenerator
{
    partial class DlgWizard_PropNG
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgWizard_PropNG));
            this.groupBoxPreview = new System.Windows.Forms.GroupBox();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.radioallocTop = new System.Windows.Forms.RadioButton();
            this.radioallocBottom = new System.Windows.Forms.RadioButton();
            this.checkBoxOnlyConnection = new System.Windows.Forms.CheckBox();
            this.groupBoxAllocation = new System.Windows.Forms.GroupBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.groupBoxPreview.SuspendLayout();
            this.groupBoxAllocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPreview
            // 
            this.groupBoxPreview.AccessibleDescription = null;
            this.groupBoxPreview.AccessibleName = null;
            resources.ApplyResources(this.groupBoxPreview, "groupBoxPreview");
            this.groupBoxPreview.BackgroundImage = null;
            this.groupBoxPreview.Controls.Add(this.panelPreview);
            this.groupBoxPreview.Font = null;
            this.helpProvider1.SetHelpKeyword(this.groupBoxPreview, null);
            this.helpProvider1.SetHelpNavigator(this.groupBoxPreview, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBoxPreview.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.groupBoxPreview, null);
            this.groupBoxPreview.Name = "groupBoxPreview";
            this.helpProvider1.SetShowHelp(this.groupBoxPreview, ((bool)(resources.GetObject("groupBoxPreview.ShowHelp"))));
            this.groupBoxPreview.TabStop = false;
            // 
            // panelPreview
            // 
            this.panelPreview.AccessibleDescription = null;
            this.panelPreview.AccessibleName = null;
            resources.ApplyResources(this.panelPreview, "panelPreview");
            this.panelPreview.BackgroundImage = null;
            this.panelPreview.Font = null;
            this.helpProvider1.SetHelpKeyword(this.panelPreview, null);
            this.helpProvider1.SetHelpNavigator(this.panelPreview, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panelPreview.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.panelPreview, null);
            this.panelPreview.Name = "panelPreview";
            this.helpProvider1.SetShowHelp(this.panelPreview, ((bool)(resources.GetObject("panelPreview.ShowHelp"))));
            // 
            // radioallocTop
            // 
            this.radioallocTop.AccessibleDescription = null;
            this.radioallocTop.AccessibleName = null;
            resources.ApplyResources(this.radioallocTop, "radioallocTop");
            this.radioallocTop.BackgroundImage = null;
            this.radioallocTop.Font = null;
            this.helpProvider1.SetHelpKeyword(this.radioallocTop, null);
            this.helpProvider1.SetHelpNavigator(this.radioallocTop, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioallocTop.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.radioallocTop, null);
            this.radioallocTop.Name = "radioallocTop";
            this.helpProvider1.SetShowHelp(this.radioallocTop, ((bool)(resources.GetObject("radioallocTop.ShowHelp"))));
            this.radioallocTop.UseVisualStyleBackColor = true;
            this.radioallocTop.CheckedChanged += new System.EventHandler(this.radioallocTop_CheckedChanged);
            // 
            // radioallocBottom
            // 
            this.radioallocBottom.AccessibleDescription = null;
            this.radioallocBottom.AccessibleName = null;
            resources.ApplyResources(this.radioallocBottom, "radioallocBottom");
            this.radioallocBottom.BackgroundImage = null;
            this.radioallocBottom.Checked = true;
            this.radioallocBottom.Font = null;
            this.helpProvider1.SetHelpKeyword(this.radioallocBottom, null);
            this.helpProvider1.SetHelpNavigator(this.radioallocBottom, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioallocBottom.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.radioallocBottom, null);
            this.radioallocBottom.Name = "radioallocBottom";
            this.helpProvider1.SetShowHelp(this.radioallocBottom, ((bool)(resources.GetObject("radioallocBottom.ShowHelp"))));
            this.radioallocBottom.TabStop = true;
            this.radioallocBottom.UseVisualStyleBackColor = true;
            this.radioallocBottom.CheckedChanged += new System.EventHandler(this.radioallocBottom_CheckedChanged);
            // 
            // checkBoxOnlyConnection
            // 
            this.checkBoxOnlyConnection.AccessibleDescription = null;
            this.checkBoxOnlyConnection.AccessibleName = null;
            resources.ApplyResources(this.checkBoxOnlyConnection, "checkBoxOnlyConnection");
            this.checkBoxOnlyConnection.BackgroundImage = null;
            this.checkBoxOnlyConnection.Font = null;
            this.helpProvider1.SetHelpKeyword(this.checkBoxOnlyConnection, null);
            this.helpProvider1.SetHelpNavigator(this.checkBoxOnlyConnection, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("checkBoxOnlyConnection.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.checkBoxOnlyConnection, null);
            this.checkBoxOnlyConnection.Name = "checkBoxOnlyConnection";
            this.helpProvider1.SetShowHelp(this.checkBoxOnlyConnection, ((bool)(resources.GetObject("checkBoxOnlyConnection.ShowHelp"))));
            this.checkBoxOnlyConnection.UseVisualStyleBackColor = true;
            this.checkBoxOnlyConnection.CheckedChanged += new System.EventHandler(this.checkBoxOnlyConnection_CheckedChanged);
            // 
            // groupBoxAllocation
            // 
            this.groupBoxAllocation.AccessibleDescription = null;
            this.groupBoxAllocation.AccessibleName = null;
            resources.ApplyResources(this.groupBoxAllocation, "groupBoxAllocation");
            this.groupBoxAllocation.BackColor = System.Drawing.SystemColors.Control;
            this.groupBoxAllocation.BackgroundImage = null;
            this.groupBoxAllocation.Controls.Add(this.checkBoxOnlyConnection);
            this.groupBoxAllocation.Controls.Add(this.radioallocBottom);
            this.groupBoxAllocation.Controls.Add(this.radioallocTop);
            this.groupBoxAllocation.Font = null;
            this.helpProvider1.SetHelpKeyword(this.groupBoxAllocation, null);
            this.helpProvider1.SetHelpNavigator(this.groupBoxAllocation, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBoxAllocation.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.groupBoxAllocation, null);
            this.groupBoxAllocation.Name = "groupBoxAllocation";
            this.helpProvider1.SetShowHelp(this.groupBoxAllocation, ((bool)(resources.GetObject("groupBoxAllocation.ShowHelp"))));
            this.groupBoxAllocation.TabStop = false;
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = null;
            // 
            // DlgWizard_PropNG
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBoxPreview);
            this.Controls.Add(this.groupBoxAllocation);
            this.Font = null;
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this, null);
            this.Name = "DlgWizard_PropNG";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.DlgWizard_PropNG_Load);
            this.groupBoxPreview.ResumeLayout(false);
            this.groupBoxAllocation.ResumeLayout(false);
            this.groupBoxAllocation.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
