#pragma warning disable 1591
namespace VisualTemplateEditor
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	
	
	public class Form1 : Form
	{
		private PickBox pickbox;
		private System.Windows.Forms.ToolStrip toolBox;
		private System.Windows.Forms.ToolStripButton bString;
		private System.Windows.Forms.ToolStripButton bCheckbox;
		private System.Windows.Forms.ToolStripButton bSheet;
		private System.Windows.Forms.ToolStripButton bDisplay;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.PropertyGrid pgElement;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.TextBox txtCode;
		private System.ComponentModel.IContainer components = null;
		
		public Form1()
		{
			InitializeComponent();
			pickbox = new PickBox();
			pickbox.GridSize = new System.Drawing.Size(50, 50);
			pickbox.LeftUpper = new System.Drawing.Point(4, 4);
			pickbox.OnSelect += pickbox_OnSelect;
			splitContainer2.Panel1.Click += Form1_Click;
		}
		
		void pickbox_OnSelect(object sender, EventArgs e)
		{
			TemplateUIElement ue = ((Control)sender).Tag as TemplateUIElement;
			if (ue != null)
			{
				pgElement.SelectedObject = ue;
				txtCode.Text = ue.ToString();
			}
		}
		
		void AddUIElement(TemplateUIElement element) {
			if (pickbox.ActiveControl == null || pickbox.ActiveControl.GetType() != typeof(TabControl)) {
				splitContainer2.Panel1.Controls.Add(element.HostControl);
			} else {
				TabControl tc = pickbox.ActiveControl as TabControl;
				TabPage tp = tc.SelectedTab;
				tp.Controls.Add(element.HostControl);
			}
			pickbox.WireControl(element);
			pgElement.SelectedObject = element;
		}

		int GetNewTop() {
			int top = 0;
			if (pickbox.ActiveControl == null || pickbox.ActiveControl.GetType() != typeof(TabControl)) {
				foreach (Control item in splitContainer2.Panel1.Controls)
				{
					if (item.Top+item.Height > top) top = item.Top + item.Height + 2;
				}
			} else {
				TabControl tc = pickbox.ActiveControl as TabControl;
				TabPage tp = tc.SelectedTab;
				foreach (Control item in tp.Controls)
				{
					if (item.Top+item.Height > top) top = item.Top + item.Height + 2;
				}
			}
			return top;
		}
		
		void Form1_Click(object sender, EventArgs e)	
		{
			pickbox.Remove();
		}
		
		void bString_Click(object sender, EventArgs e)
		{
			PromptString sc = new PromptString(0, GetNewTop());
			AddUIElement(sc);
		}
		
		void bCheckbox_Click(object sender, EventArgs e)
		{
			PromptCheckbox sc = new PromptCheckbox(0, GetNewTop());
			AddUIElement(sc);
		}

		void bSheet_Click(object sender, EventArgs e)
		{
			Sheet sc = new Sheet(0, GetNewTop());
			AddUIElement(sc);
		}

		void bDisplay_Click(object sender, EventArgs e)
		{
			Display sc = new Display(0, GetNewTop());
			AddUIElement(sc);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Windows Forms Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.toolBox = new System.Windows.Forms.ToolStrip();
			this.bString = new System.Windows.Forms.ToolStripButton();
			this.bCheckbox = new System.Windows.Forms.ToolStripButton();
			this.bDisplay = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.bSheet = new System.Windows.Forms.ToolStripButton();
			this.pgElement = new System.Windows.Forms.PropertyGrid();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.txtCode = new System.Windows.Forms.TextBox();
			this.toolBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolBox
			// 
			this.toolBox.AutoSize = false;
			this.toolBox.Dock = System.Windows.Forms.DockStyle.Left;
			this.toolBox.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.toolBox.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.bString,
									this.bCheckbox,
									this.bDisplay,
									this.toolStripSeparator1,
									this.bSheet});
			this.toolBox.Location = new System.Drawing.Point(0, 0);
			this.toolBox.Name = "toolBox";
			this.toolBox.Size = new System.Drawing.Size(108, 599);
			this.toolBox.TabIndex = 0;
			this.toolBox.Text = "toolStrip1";
			// 
			// bString
			// 
			this.bString.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.bString.Image = ((System.Drawing.Image)(resources.GetObject("bString.Image")));
			this.bString.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.bString.Name = "bString";
			this.bString.Size = new System.Drawing.Size(106, 24);
			this.bString.Text = "String";
			this.bString.Click += new System.EventHandler(this.bString_Click);
			// 
			// bCheckbox
			// 
			this.bCheckbox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.bCheckbox.Image = ((System.Drawing.Image)(resources.GetObject("bCheckbox.Image")));
			this.bCheckbox.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.bCheckbox.Name = "bCheckbox";
			this.bCheckbox.Size = new System.Drawing.Size(106, 24);
			this.bCheckbox.Text = "Checkbox";
			this.bCheckbox.Click += new System.EventHandler(this.bCheckbox_Click);
			// 
			// bDisplay
			// 
			this.bDisplay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.bDisplay.Image = ((System.Drawing.Image)(resources.GetObject("bDisplay.Image")));
			this.bDisplay.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.bDisplay.Name = "bDisplay";
			this.bDisplay.Size = new System.Drawing.Size(106, 24);
			this.bDisplay.Text = "Display";
			this.bDisplay.Click += new System.EventHandler(this.bDisplay_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(106, 6);
			// 
			// bSheet
			// 
			this.bSheet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.bSheet.Image = ((System.Drawing.Image)(resources.GetObject("bSheet.Image")));
			this.bSheet.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.bSheet.Name = "bSheet";
			this.bSheet.Size = new System.Drawing.Size(106, 24);
			this.bSheet.Text = "Sheet";
			this.bSheet.Click += new System.EventHandler(this.bSheet_Click);
			// 
			// pgElement
			// 
			this.pgElement.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pgElement.Location = new System.Drawing.Point(0, 0);
			this.pgElement.Name = "pgElement";
			this.pgElement.Size = new System.Drawing.Size(268, 599);
			this.pgElement.TabIndex = 1;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
			this.splitContainer1.Panel1.Controls.Add(this.toolBox);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.pgElement);
			this.splitContainer1.Size = new System.Drawing.Size(1010, 599);
			this.splitContainer1.SplitterDistance = 738;
			this.splitContainer1.TabIndex = 2;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer2.Location = new System.Drawing.Point(108, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.AutoScroll = true;
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.txtCode);
			this.splitContainer2.Size = new System.Drawing.Size(630, 599);
			this.splitContainer2.SplitterDistance = 417;
			this.splitContainer2.TabIndex = 1;
			// 
			// txtCode
			// 
			this.txtCode.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtCode.Location = new System.Drawing.Point(0, 0);
			this.txtCode.Multiline = true;
			this.txtCode.Name = "txtCode";
			this.txtCode.ReadOnly = true;
			this.txtCode.Size = new System.Drawing.Size(630, 178);
			this.txtCode.TabIndex = 0;
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(1010, 599);
			this.Controls.Add(this.splitContainer1);
			this.Name = "Form1";
			this.Text = "Form1";
			this.Click += new System.EventHandler(Form1_Click);
			this.toolBox.ResumeLayout(false);
			this.toolBox.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
#pragma warning restore 1591
#pragma warning restore 1591
#pragma warning restore 1591
