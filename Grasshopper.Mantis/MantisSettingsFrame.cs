/*
 * Settings frame for the Mantis URL, user and password, which are held in static MantisExporter
 * properties. On load, the boxes are filled from those properties, and each box writes its value
 * back when it is validated. On load the frame also shows the last stored exception. The user can
 * open the log in a read-only window or test the credentials. Verification runs the login steps
 * through a progress notifier. An ApplicationException from those steps is shown in the warning
 * panel; any other exception goes to the global handler.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Grasshopper.Core.Exporters;
using Grasshopper.Mantis.SingleActions;
using Dalritia.Core;
using Dalritia.Core.Services;

namespace Grasshopper.Mantis
{
	public class MantisSettingsFrame : SettingsFrame
	{
		private IContainer components;
		private TextBox User;
		private TextBox Password;
		private Label label2;
		private Label label1;
		private PictureBox pictureBox1;
		private Label label3;
		private TextBox Url;
		private Panel ExceptionPanel;
		private RichTextBox ExceptionRichTextBox;
		private PictureBox pictureBox2;
		private Button ShowLog;
		private GroupBox groupBox1;
		private Button VerifyCredentials;

		public MantisSettingsFrame()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The value is stored only when focus leaves the box.
		/// </summary>
		private void Url_Validated(object sender, EventArgs e)
		{
			MantisExporter.Url = Url.Text;
		}

		private void User_Validated(object sender, EventArgs e)
		{
			MantisExporter.User = User.Text;
		}

		private void Password_Validated(object sender, EventArgs e)
		{
			MantisExporter.Password = Password.Text;
		}

		private void MantisSettings_Load(object sender, EventArgs e)
		{
			Url.Text = MantisExporter.Url;
			User.Text = MantisExporter.User;
			Password.Text = MantisExporter.Password;

			if (MantisExporter.Exception != null)
			{
				ExceptionPanel.Show();
				ExceptionRichTextBox.Text = MantisExporter.Exception.Message;
			}
		}

		private void ShowLog_Click(object sender, EventArgs e)
		{
			using (var form = new Form
				{
					Text = "Grasshopper.Mantis Log",
					FormBorderStyle = FormBorderStyle.SizableToolWindow,
					StartPosition = FormStartPosition.CenterParent,
					Controls = { new RichTextBox { Dock = DockStyle.Fill, Text = MantisExporter.Log.ToString(), ReadOnly = true } }
				})
				form.ShowDialog();
		}
		
		private void VerifyCredentials_Click(object sender, EventArgs e)
		{
			try
			{
				// Hidden first, so that a message left from an earlier failure does not remain
				// after a successful check.
				ExceptionPanel.Hide();
				CheckCredentials();
				KeyController.DialogUI.ShowInformation("Verification was successful.");
			}
			catch (ApplicationException ex)
			{
				ExceptionPanel.Show();
				ExceptionRichTextBox.Text = ex.Message;
			}
			catch (Exception ex)
			{
				KeyController.ExceptionHandler.Handle(ex);
			}
		}

		/// <summary>
		/// Creates a fresh notifier from the progress provider and gives it DoWork with an empty
		/// argument dictionary.
		/// </summary>
		public void CheckCredentials()
		{
			IProgressNotifier notifier = KeyController.ServiceProvider.GetService<IProgressProvider>().NewInstance;
			notifier.DoWork += DoWork;
			notifier.Run(new HybridDictionary());
		}

		private void DoWork(object sender, DoWorkEventArgs e)
		{
			IProgressNotifier notifier = (IProgressNotifier) sender;
			notifier.ReportProgress(0, "Discarding cache...");
			// A complete refresh reloads the current page without using cached content.
			MantisExporter.VirtualBrowser.Refresh(WebBrowserRefreshOption.Completely);

			notifier.ReportProgress(0, "Checking given credentials...");
			notifier.Silent = true;
			// When the browser is already on my_view_page.php, LogIn would return without
			// submitting anything, so the code logs out first to make sure the current credentials
			// are really tested.
			if(MantisExporter.VirtualBrowserLastSegment != "my_view_page.php")
				BrowserHelper.LogIn(notifier);
			else
			{
				BrowserHelper.LogOut(notifier);
				BrowserHelper.LogIn(notifier);
			}
		}

		#region Windows Form Designer generated code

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MantisSettingsFrame));
			this.User = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.Password = new System.Windows.Forms.TextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.Url = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.ExceptionPanel = new System.Windows.Forms.Panel();
			this.ExceptionRichTextBox = new System.Windows.Forms.RichTextBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.ShowLog = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.VerifyCredentials = new System.Windows.Forms.Button();
			this.dalritiaPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.ExceptionPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dalritiaPanel1
			// 
			this.dalritiaPanel1.Controls.Add(this.groupBox1);
			this.dalritiaPanel1.Controls.Add(this.ExceptionPanel);
			this.dalritiaPanel1.Controls.Add(this.label3);
			this.dalritiaPanel1.Controls.Add(this.Url);
			this.dalritiaPanel1.Controls.Add(this.pictureBox1);
			this.dalritiaPanel1.Controls.Add(this.Password);
			this.dalritiaPanel1.Controls.Add(this.label2);
			this.dalritiaPanel1.Controls.Add(this.label1);
			this.dalritiaPanel1.Controls.Add(this.User);
			this.dalritiaPanel1.Size = new System.Drawing.Size(434, 296);			
			// 
			// User
			// 
			this.User.Location = new System.Drawing.Point(83, 52);
			this.User.Name = "User";
			this.User.Size = new System.Drawing.Size(128, 20);
			this.User.TabIndex = 0;
			this.User.Validated += new System.EventHandler(User_Validated);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(21, 55);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "User";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(21, 86);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Password";
			// 
			// Password
			// 
			this.Password.Location = new System.Drawing.Point(83, 83);
			this.Password.Name = "Password";
			this.Password.PasswordChar = '*';
			this.Password.Size = new System.Drawing.Size(128, 20);
			this.Password.TabIndex = 3;
			this.Password.Validated += new System.EventHandler(Password_Validated);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(276, 52);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(130, 51);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 4;
			this.pictureBox1.TabStop = false;
			// 
			// Url
			// 
			this.Url.Location = new System.Drawing.Point(83, 20);
			this.Url.Name = "Url";
			this.Url.Size = new System.Drawing.Size(323, 20);
			this.Url.TabIndex = 5;
			this.Url.Validated += new System.EventHandler(Url_Validated);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(21, 23);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(29, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "URL";
			// 
			// ExceptionPanel
			// 
			this.ExceptionPanel.BackColor = System.Drawing.SystemColors.Info;
			this.ExceptionPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ExceptionPanel.Controls.Add(this.ExceptionRichTextBox);
			this.ExceptionPanel.Controls.Add(this.pictureBox2);
			this.ExceptionPanel.Location = new System.Drawing.Point(24, 179);
			this.ExceptionPanel.Name = "ExceptionPanel";
			this.ExceptionPanel.Size = new System.Drawing.Size(382, 100);
			this.ExceptionPanel.TabIndex = 7;
			this.ExceptionPanel.Visible = false;
			// 
			// ExceptionRichTextBox
			// 
			this.ExceptionRichTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ExceptionRichTextBox.BackColor = System.Drawing.SystemColors.Info;
			this.ExceptionRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ExceptionRichTextBox.Location = new System.Drawing.Point(56, 4);
			this.ExceptionRichTextBox.Name = "ExceptionRichTextBox";
			this.ExceptionRichTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
			this.ExceptionRichTextBox.Size = new System.Drawing.Size(321, 91);
			this.ExceptionRichTextBox.TabIndex = 1;
			this.ExceptionRichTextBox.Text = "";
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(4, 4);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(45, 40);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox2.TabIndex = 0;
			this.pictureBox2.TabStop = false;
			// 
			// ShowLog
			// 
			this.ShowLog.Image = ((System.Drawing.Image)(resources.GetObject("ShowLog.Image")));
			this.ShowLog.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ShowLog.Location = new System.Drawing.Point(139, 13);
			this.ShowLog.Name = "ShowLog";
			this.ShowLog.Padding = new System.Windows.Forms.Padding(4);
			this.ShowLog.Size = new System.Drawing.Size(97, 44);
			this.ShowLog.TabIndex = 8;
			this.ShowLog.Text = "Show logs";
			this.ShowLog.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ShowLog.UseVisualStyleBackColor = true;
			this.ShowLog.Click += new System.EventHandler(this.ShowLog_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.VerifyCredentials);
			this.groupBox1.Controls.Add(this.ShowLog);
			this.groupBox1.Location = new System.Drawing.Point(24, 109);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(382, 63);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			// 
			// VerifyCredentials
			// 
			this.VerifyCredentials.Image = ((System.Drawing.Image)(resources.GetObject("VerifyCredentials.Image")));
			this.VerifyCredentials.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.VerifyCredentials.Location = new System.Drawing.Point(7, 13);
			this.VerifyCredentials.Name = "VerifyCredentials";
			this.VerifyCredentials.Padding = new System.Windows.Forms.Padding(4);
			this.VerifyCredentials.Size = new System.Drawing.Size(126, 44);
			this.VerifyCredentials.TabIndex = 9;
			this.VerifyCredentials.Text = "Verify credentials";
			this.VerifyCredentials.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.VerifyCredentials.UseVisualStyleBackColor = true;
			this.VerifyCredentials.Click += new System.EventHandler(this.VerifyCredentials_Click);
			// 
			// MantisSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "MantisSettings";
			this.Size = new System.Drawing.Size(434, 296);
			this.Load += new System.EventHandler(this.MantisSettings_Load);
			this.dalritiaPanel1.ResumeLayout(false);
			this.dalritiaPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ExceptionPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
