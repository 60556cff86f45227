namespace Grasshopper.BasicFormatter {
	partial class TxtSettings {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.Clipboard = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.OpenAfterCreatingFile = new System.Windows.Forms.CheckBox();
			this.File = new System.Windows.Forms.RadioButton();
			this.khTxtGlobalSettings = new Dalritia.Data.Components.KHandle(this.components);
			this.dalritiaPanel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dalritiaPanel1
			// 
			this.dalritiaPanel1.Controls.Add(this.groupBox1);
			this.dalritiaPanel1.Padding = new System.Windows.Forms.Padding(20);
			this.dalritiaPanel1.Size = new System.Drawing.Size(434, 296);
			// 
			// Clipboard
			// 
			this.Clipboard.AutoSize = true;
			this.Clipboard.Checked = true;
			this.Clipboard.Location = new System.Drawing.Point(18, 23);
			this.Clipboard.Name = "Clipboard";
			this.Clipboard.Size = new System.Drawing.Size(69, 17);
			this.Clipboard.TabIndex = 0;
			this.Clipboard.TabStop = true;
			this.Clipboard.Text = "Clipboard";
			this.Clipboard.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.OpenAfterCreatingFile);
			this.groupBox1.Controls.Add(this.File);
			this.groupBox1.Controls.Add(this.Clipboard);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(20, 20);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(394, 100);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Output result to";
			// 
			// OpenAfterCreatingFile
			// 
			this.OpenAfterCreatingFile.AutoSize = true;
			this.OpenAfterCreatingFile.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.khTxtGlobalSettings, "OpenFileAfterCreation", true));
			this.OpenAfterCreatingFile.Enabled = false;
			this.OpenAfterCreatingFile.Location = new System.Drawing.Point(37, 69);
			this.OpenAfterCreatingFile.Name = "OpenAfterCreatingFile";
			this.OpenAfterCreatingFile.Size = new System.Drawing.Size(133, 17);
			this.OpenAfterCreatingFile.TabIndex = 2;
			this.OpenAfterCreatingFile.Text = "Open after creating file";
			this.OpenAfterCreatingFile.UseVisualStyleBackColor = true;
			// 
			// File
			// 
			this.File.AutoSize = true;
			this.File.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.khTxtGlobalSettings, "StoreInFile", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.File.Location = new System.Drawing.Point(18, 46);
			this.File.Name = "File";
			this.File.Size = new System.Drawing.Size(41, 17);
			this.File.TabIndex = 1;
			this.File.Text = "File";
			this.File.UseVisualStyleBackColor = true;
			this.File.CheckedChanged += new System.EventHandler(this.File_CheckedChanged);
			// 
			// khTxtGlobalSettings
			// 
			this.khTxtGlobalSettings.Type = typeof(TxtGlobalSettings);
			// 
			// TxtSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "TxtSettings";
			this.Size = new System.Drawing.Size(434, 296);
			this.Load += new System.EventHandler(this.TxtSettings_Load);
			this.Unload += new System.EventHandler(this.TxtSettings_Unload);
			this.dalritiaPanel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton Clipboard;
		private System.Windows.Forms.RadioButton File;
		private System.Windows.Forms.CheckBox OpenAfterCreatingFile;
		private Dalritia.Data.Components.KHandle khTxtGlobalSettings;

	}
}
