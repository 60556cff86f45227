using Dalritia.Data.Components;

namespace Dalritia.Framework.Forms
{
	partial class EditForm
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support. 
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.khRoot = new Dalritia.Data.Components.KHandle(this.components);
			this.panel1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Location = new System.Drawing.Point(0, 292);
			this.panel1.Size = new System.Drawing.Size(490, 41);
			// 
			// tabControl1
			// 
			this.tabControl1.Size = new System.Drawing.Size(490, 292);
			// 
			// tpGeneral
			// 
			this.tpGeneral.Size = new System.Drawing.Size(482, 266);
			// 
			// panel2
			// 
			this.panel2.Location = new System.Drawing.Point(169, 8);
			// 
			// khRoot
			// 
			this.khRoot.Type = null;
			// 
			// EditForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(490, 333);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "EditForm";
			this.Text = "";
			this.panel1.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		protected KHandle khRoot;
	}
}
