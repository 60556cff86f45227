namespace Grasshopper.Plugin.Mantis.Forms
{
    partial class PluginSettingsFrame
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PluginSettingsFrame));
            User = new System.Windows.Forms.TextBox();
            dhConfig = new Dalritia.Data.Components.ProxyHandle(components);
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            Password = new System.Windows.Forms.TextBox();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            Url = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            ExceptionPanel = new System.Windows.Forms.Panel();
            ExceptionRichTextBox = new System.Windows.Forms.RichTextBox();
            pictureBox2 = new System.Windows.Forms.PictureBox();
            ShowLog = new System.Windows.Forms.Button();
            groupBox1 = new System.Windows.Forms.GroupBox();
            VerifyCredentials = new System.Windows.Forms.Button();
            label4 = new System.Windows.Forms.Label();
            dalritiaPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dhConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            ExceptionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // dalritiaPanel1
            // 
            dalritiaPanel1.Controls.Add(label4);
            dalritiaPanel1.Controls.Add(groupBox1);
            dalritiaPanel1.Controls.Add(ExceptionPanel);
            dalritiaPanel1.Controls.Add(label3);
            dalritiaPanel1.Controls.Add(Url);
            dalritiaPanel1.Controls.Add(Password);
            dalritiaPanel1.Controls.Add(label2);
            dalritiaPanel1.Controls.Add(label1);
            dalritiaPanel1.Controls.Add(User);
            dalritiaPanel1.Controls.Add(pictureBox1);
            dalritiaPanel1.Size = new System.Drawing.Size(434, 296);
            // 
            // User
            // 
            User.DataBindings.Add(new System.Windows.Forms.Binding("Text", dhConfig, "User", true));
            User.Location = new System.Drawing.Point(83, 52);
            User.Name = "User";
            User.Size = new System.Drawing.Size(128, 20);
            User.TabIndex = 0;
            // 
            // dhConfig
            // 
            dhConfig.Columns.Add(new Dalritia.Data.Common.ProxyHandleColumn("Url", "Url", false));
            dhConfig.Columns.Add(new Dalritia.Data.Common.ProxyHandleColumn("User", "User", false));
            dhConfig.Columns.Add(new Dalritia.Data.Common.ProxyHandleColumn("Password", "Password", false));
            dhConfig.Type = typeof(Grasshopper.Plugin.Mantis.Settings.MantisConfig);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = System.Drawing.Color.Transparent;
            label1.Location = new System.Drawing.Point(21, 55);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(29, 13);
            label1.TabIndex = 1;
            label1.Text = "User";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.BackColor = System.Drawing.Color.Transparent;
            label2.Location = new System.Drawing.Point(21, 86);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(53, 13);
            label2.TabIndex = 2;
            label2.Text = "Password";
            // 
            // Password
            // 
            Password.DataBindings.Add(new System.Windows.Forms.Binding("Text", dhConfig, "Password", true));
            Password.Location = new System.Drawing.Point(83, 83);
            Password.Name = "Password";
            Password.PasswordChar = '*';
            Password.Size = new System.Drawing.Size(128, 20);
            Password.TabIndex = 3;
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = System.Drawing.Color.Transparent;
            pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new System.Drawing.Point(276, 52);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(130, 51);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 4;
            pictureBox1.TabStop = false;
            // 
            // Url
            // 
            Url.DataBindings.Add(new System.Windows.Forms.Binding("Text", dhConfig, "Url", true));
            Url.Location = new System.Drawing.Point(83, 20);
            Url.Name = "Url";
            Url.Size = new System.Drawing.Size(323, 20);
            Url.TabIndex = 5;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.BackColor = System.Drawing.Color.Transparent;
            label3.Location = new System.Drawing.Point(21, 23);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(29, 13);
            label3.TabIndex = 6;
            label3.Text = "URL";
            // 
            // ExceptionPanel
            // 
            ExceptionPanel.BackColor = System.Drawing.SystemColors.Info;
            ExceptionPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ExceptionPanel.Controls.Add(ExceptionRichTextBox);
            ExceptionPanel.Controls.Add(pictureBox2);
            ExceptionPanel.Location = new System.Drawing.Point(24, 179);
            ExceptionPanel.Name = "ExceptionPanel";
            ExceptionPanel.Size = new System.Drawing.Size(382, 100);
            ExceptionPanel.TabIndex = 7;
            ExceptionPanel.Visible = false;
            // 
            // ExceptionRichTextBox
            // 
            ExceptionRichTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ExceptionRichTextBox.BackColor = System.Drawing.SystemColors.Info;
            ExceptionRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            ExceptionRichTextBox.Location = new System.Drawing.Point(56, 4);
            ExceptionRichTextBox.Name = "ExceptionRichTextBox";
            ExceptionRichTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
            ExceptionRichTextBox.Size = new System.Drawing.Size(321, 91);
            ExceptionRichTextBox.TabIndex = 1;
            ExceptionRichTextBox.Text = "";
            // 
            // pictureBox2
            // 
            pictureBox2.Image = (System.Drawing.Image)resources.GetObject("pictureBox2.Image");
            pictureBox2.Location = new System.Drawing.Point(4, 4);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(45, 40);
            pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pictureBox2.TabIndex = 0;
            pictureBox2.TabStop = false;
            // 
            // ShowLog
            // 
            ShowLog.Image = (System.Drawing.Image)resources.GetObject("ShowLog.Image");
            ShowLog.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            ShowLog.Location = new System.Drawing.Point(139, 13);
            ShowLog.Name = "ShowLog";
            ShowLog.Padding = new System.Windows.Forms.Padding(4);
            ShowLog.Size = new System.Drawing.Size(97, 44);
            ShowLog.TabIndex = 8;
            ShowLog.Text = "Show logs";
            ShowLog.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ShowLog.UseVisualStyleBackColor = true;
            ShowLog.Click += ShowLog_Click;
            // 
            // groupBox1
            // 
            groupBox1.BackColor = System.Drawing.Color.Transparent;
            groupBox1.Controls.Add(VerifyCredentials);
            groupBox1.Controls.Add(ShowLog);
            groupBox1.Location = new System.Drawing.Point(24, 109);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(382, 63);
            groupBox1.TabIndex = 10;
            groupBox1.TabStop = false;
            // 
            // VerifyCredentials
            // 
            VerifyCredentials.Image = (System.Drawing.Image)resources.GetObject("VerifyCredentials.Image");
            VerifyCredentials.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            VerifyCredentials.Location = new System.Drawing.Point(7, 13);
            VerifyCredentials.Name = "VerifyCredentials";
            VerifyCredentials.Padding = new System.Windows.Forms.Padding(4);
            VerifyCredentials.Size = new System.Drawing.Size(126, 44);
            VerifyCredentials.TabIndex = 9;
            VerifyCredentials.Text = "Verify credentials";
            VerifyCredentials.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            VerifyCredentials.UseVisualStyleBackColor = true;
            VerifyCredentials.Click += VerifyCredentials_Click;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.BackColor = System.Drawing.Color.Transparent;
            label4.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            label4.ForeColor = System.Drawing.Color.ForestGreen;
            label4.Location = new System.Drawing.Point(303, 102);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(103, 10);
            label4.TabIndex = 11;
            label4.Text = "TESTED VERSION: 1.1.2";
            // 
            // PluginSettingsFrame
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "PluginSettingsFrame";
            Size = new System.Drawing.Size(434, 296);
            Load += MantisSettings_Load;
            Leave += PluginSettingsFrame_Leave;
            dalritiaPanel1.ResumeLayout(false);
            dalritiaPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dhConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ExceptionPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
            groupBox1.ResumeLayout(false);
            ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TextBox User;
        private System.Windows.Forms.TextBox Password;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox Url;
        private System.Windows.Forms.Panel ExceptionPanel;
        private System.Windows.Forms.RichTextBox ExceptionRichTextBox;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button ShowLog;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button VerifyCredentials;
        private System.Windows.Forms.Label label4;
        private Dalritia.Data.Components.ProxyHandle dhConfig;
    }
}
