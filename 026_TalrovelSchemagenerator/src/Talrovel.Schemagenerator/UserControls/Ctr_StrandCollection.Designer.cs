using System;
using System.Windows.Forms;
using System.Drawing;

namespace Talrovel.Schemagenerator
{
	public partial class Ctr_StrandCollection
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.HScrollBar hScrollBar1;
		private System.Windows.Forms.VScrollBar vScrollBar1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton TSBtnStretchNormal;
		private System.Windows.Forms.ToolStripButton TSBtnStretchMin;
		private System.Windows.Forms.ToolStripButton TSBtnStretchText;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripLabel toolStripLabel2;
		private System.Windows.Forms.ToolStripButton tsBtnInsert;
		private System.Windows.Forms.ToolStripButton tsBtnDelete;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ctr_StrandCollection));
			this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.TSBtnStretchNormal = new System.Windows.Forms.ToolStripButton();
			this.TSBtnStretchMin = new System.Windows.Forms.ToolStripButton();
			this.TSBtnStretchText = new System.Windows.Forms.ToolStripButton();
			this.tsBtnDelete = new System.Windows.Forms.ToolStripButton();
			this.tsBtnInsert = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// hScrollBar1
			// 
			resources.ApplyResources(this.hScrollBar1, "hScrollBar1");
			this.hScrollBar1.LargeChange = 1;
			this.hScrollBar1.Maximum = 5;
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
			// 
			// vScrollBar1
			// 
			resources.ApplyResources(this.vScrollBar1, "vScrollBar1");
			this.vScrollBar1.LargeChange = 1;
			this.vScrollBar1.Maximum = 0;
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSBtnStretchNormal,
            this.TSBtnStretchMin,
            this.TSBtnStretchText,
            this.tsBtnDelete,
            this.tsBtnInsert,
            this.toolStripSeparator1,
            this.toolStripLabel1,
            this.toolStripLabel2});
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Name = "toolStrip1";
			// 
			// TSBtnStretchNormal
			// 
			this.TSBtnStretchNormal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.TSBtnStretchNormal.Image = global::Talrovel.Schemagenerator.Res__Other_Icons.Normal;
			resources.ApplyResources(this.TSBtnStretchNormal, "TSBtnStretchNormal");
			this.TSBtnStretchNormal.Name = "TSBtnStretchNormal";
			this.TSBtnStretchNormal.Click += new System.EventHandler(this.TSBtnStretchNormal_Click);
			// 
			// TSBtnStretchMin
			// 
			this.TSBtnStretchMin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.TSBtnStretchMin.Image = global::Talrovel.Schemagenerator.Res__Other_Icons.Small;
			resources.ApplyResources(this.TSBtnStretchMin, "TSBtnStretchMin");
			this.TSBtnStretchMin.Name = "TSBtnStretchMin";
			this.TSBtnStretchMin.Click += new System.EventHandler(this.TSBtnStretchMin_Click);
			// 
			// TSBtnStretchText
			// 
			this.TSBtnStretchText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.TSBtnStretchText.Image = global::Talrovel.Schemagenerator.Res__Other_Icons.text;
			resources.ApplyResources(this.TSBtnStretchText, "TSBtnStretchText");
			this.TSBtnStretchText.Name = "TSBtnStretchText";
			this.TSBtnStretchText.Click += new System.EventHandler(this.TSBtnStretchText_Click);
			// 
			// tsBtnDelete
			// 
			this.tsBtnDelete.Image = global::Talrovel.Schemagenerator.Res__Other_Icons.minus;
			resources.ApplyResources(this.tsBtnDelete, "tsBtnDelete");
			this.tsBtnDelete.Name = "tsBtnDelete";
			this.tsBtnDelete.Click += new System.EventHandler(this.tsBtnDelete_Click);
			// 
			// tsBtnInsert
			// 
			this.tsBtnInsert.Image = global::Talrovel.Schemagenerator.Res__Other_Icons.plus;
			resources.ApplyResources(this.tsBtnInsert, "tsBtnInsert");
			this.tsBtnInsert.Name = "tsBtnInsert";
			this.tsBtnInsert.Click += new System.EventHandler(this.tsBtnInsert_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// toolStripLabel1
			// 
			resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
			this.toolStripLabel1.Image = global::Talrovel.Schemagenerator.Res__Other_Icons.Brille;
			this.toolStripLabel1.Name = "toolStripLabel1";
			// 
			// toolStripLabel2
			// 
			this.toolStripLabel2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
			this.toolStripLabel2.Name = "toolStripLabel2";
			// 
			// Ctr_StrandCollection
			// 
			this.AllowDrop = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.vScrollBar1);
			this.Controls.Add(this.hScrollBar1);
			this.Name = "Ctr_StrandCollection";
			this.DoubleClick += new System.EventHandler(this.Ctr_StrandCollection_DoubleClick);
			this.MouseLeave += new System.EventHandler(this.Ctr_StrandCollection_MouseLeave);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Ctr_StrandCollection_Paint);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.Ctr_StrandCollection_DragOver);
			this.Click += new System.EventHandler(this.Ctr_StrandCollection_Click);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Ctr_StrandCollection_MouseMove);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Ctr_StrandCollection_DragDrop);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Ctr_StrandCollection_MouseDown);
			this.SizeChanged += new System.EventHandler(this.Ctr_StrandCollection_SizeChanged);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
