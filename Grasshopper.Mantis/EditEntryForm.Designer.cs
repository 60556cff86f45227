namespace Grasshopper.Mantis
{
	partial class EditEntryForm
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
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Location = new System.Drawing.Point(0, 468);
			this.panel1.Size = new System.Drawing.Size(597, 41);
			// 
			// tabControl1
			// 
			this.tabControl1.Size = new System.Drawing.Size(597, 468);
			// 
			// tpGeneral
			// 
			this.tpGeneral.Size = new System.Drawing.Size(589, 442);
			// 
			// panel2
			// 
			this.panel2.Location = new System.Drawing.Point(276, 8);
			// 
			// EditEntryForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(597, 509);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "EditEntryForm";
			this.Text = "Edit Mantis entry";
			this.panel1.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
