namespace Grasshopper.Plugin.BasicFormatter.Forms
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using Dalritia.Data.Common;
    using Dalritia.WinForms;

    partial class PluginSettingsFrame
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PluginSettingsFrame));
            this.Clipboard = new RadioButton();
            this.groupBox1 = new GroupBox();
            this.OpenAfterCreatingFile = new CheckBox();
            this.dhConfig = new Dalritia.Data.Components.ProxyHandle(this.components);
            this.File = new RadioButton();
            this.panel1 = new Panel();
            this.gridPatterns = new Dalritia.WinForms.DalritiaGrid();
            this.nameDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.dhPatterns = new Dalritia.Data.Components.ProxyHandle(this.components);
            this.toolStrip1 = new ToolStrip();
            this.addButton = new ToolStripButton();
            this.editButton = new ToolStripButton();
            this.delButton = new ToolStripButton();
            this.dalritiaPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.dhConfig)).BeginInit();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.gridPatterns)).BeginInit();
            ((ISupportInitialize)(this.dhPatterns)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dalritiaPanel1
            // 
            this.dalritiaPanel1.Controls.Add(this.panel1);
            this.dalritiaPanel1.Controls.Add(this.groupBox1);
            this.dalritiaPanel1.Padding = new Padding(20);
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
            this.groupBox1.Dock = DockStyle.Top;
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
            this.OpenAfterCreatingFile.DataBindings.Add(new Binding("Checked", this.dhConfig, "OpenFileAfterCreation", true));
            this.OpenAfterCreatingFile.Enabled = false;
            this.OpenAfterCreatingFile.Location = new System.Drawing.Point(37, 69);
            this.OpenAfterCreatingFile.Name = "OpenAfterCreatingFile";
            this.OpenAfterCreatingFile.Size = new System.Drawing.Size(133, 17);
            this.OpenAfterCreatingFile.TabIndex = 2;
            this.OpenAfterCreatingFile.Text = "Open after creating file";
            this.OpenAfterCreatingFile.UseVisualStyleBackColor = true;
            // 
            // dhConfig
            // 
            this.dhConfig.Columns.Add(new ProxyHandleColumn("StoreInFile", "StoreInFile", false));
            this.dhConfig.Columns.Add(new ProxyHandleColumn("OpenFileAfterCreation", "OpenFileAfterCreation", false));
            this.dhConfig.Columns.Add(new ProxyHandleColumn("DefaultPattern", "DefaultPattern", false));
            this.dhConfig.Type = typeof(Grasshopper.Plugin.BasicFormatter.Settings.BasicFormatterConfig);
            // 
            // File
            // 
            this.File.AutoSize = true;
            this.File.DataBindings.Add(new Binding("Checked", this.dhConfig, "StoreInFile", true, DataSourceUpdateMode.OnPropertyChanged));
            this.File.Location = new System.Drawing.Point(18, 46);
            this.File.Name = "File";
            this.File.Size = new System.Drawing.Size(41, 17);
            this.File.TabIndex = 1;
            this.File.Text = "File";
            this.File.UseVisualStyleBackColor = true;
            this.File.CheckedChanged += new System.EventHandler(this.File_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BackColor = System.Drawing.Color.Gainsboro;
            this.panel1.Controls.Add(this.gridPatterns);
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Location = new System.Drawing.Point(20, 126);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(1);
            this.panel1.Size = new System.Drawing.Size(394, 147);
            this.panel1.TabIndex = 4;
            // 
            // gridPatterns
            // 
            this.gridPatterns.AllowUserToAddRows = false;
            this.gridPatterns.AllowUserToDeleteRows = false;
            this.gridPatterns.AllowUserToResizeColumns = false;
            this.gridPatterns.AllowUserToResizeRows = false;
            this.gridPatterns.AutoGenerateColumns = false;
            this.gridPatterns.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridPatterns.BackgroundColor = System.Drawing.Color.White;
            this.gridPatterns.BorderStyle = BorderStyle.None;
            this.gridPatterns.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.gridPatterns.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPatterns.ColumnHeadersVisible = false;
            this.gridPatterns.Columns.AddRange(this.nameDataGridViewTextBoxColumn);
            this.gridPatterns.DataSource = this.dhPatterns;
            this.gridPatterns.Dock = DockStyle.Fill;
            this.gridPatterns.Location = new System.Drawing.Point(28, 1);
            this.gridPatterns.Name = "gridPatterns";
            this.gridPatterns.ReadOnly = true;
            this.gridPatterns.RowHeadersVisible = false;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.gridPatterns.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridPatterns.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridPatterns.Size = new System.Drawing.Size(365, 145);
            this.gridPatterns.TabIndex = 8;
            // 
            // nameDataGridViewTextBoxColumn
            // 
            this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
            this.nameDataGridViewTextBoxColumn.HeaderText = "Name";
            this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
            this.nameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // dhPatterns
            // 
            this.dhPatterns.Columns.Add(new ProxyHandleColumn("Name", "Name", false));
            this.dhPatterns.Columns.Add(new ProxyHandleColumn("Pattern", "Pattern", false));
            this.dhPatterns.Type = typeof(Grasshopper.Plugin.BasicFormatter.Common.FormatPattern);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = DockStyle.Left;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.addButton,
            this.editButton,
            this.delButton});
            this.toolStrip1.Location = new System.Drawing.Point(1, 1);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(27, 145);
            this.toolStrip1.TabIndex = 7;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // addButton
            // 
            this.addButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.addButton.Image = ((System.Drawing.Image)(resources.GetObject("addButton.Image")));
            this.addButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addButton.Name = "addButton";
            this.addButton.Padding = new Padding(3);
            this.addButton.Size = new System.Drawing.Size(24, 26);
            this.addButton.Text = "Add";
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // editButton
            // 
            this.editButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.editButton.Image = ((System.Drawing.Image)(resources.GetObject("editButton.Image")));
            this.editButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editButton.Name = "editButton";
            this.editButton.Padding = new Padding(3);
            this.editButton.Size = new System.Drawing.Size(24, 26);
            this.editButton.Text = "Edit";
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // delButton
            // 
            this.delButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.delButton.Image = ((System.Drawing.Image)(resources.GetObject("delButton.Image")));
            this.delButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.delButton.Name = "delButton";
            this.delButton.Padding = new Padding(3);
            this.delButton.Size = new System.Drawing.Size(24, 26);
            this.delButton.Text = "Delete";
            this.delButton.Click += new System.EventHandler(this.delButton_Click);
            // 
            // PluginSettingsFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(434, 296);
            this.Name = "PluginSettingsFrame";
            this.Leave += new System.EventHandler(this.PluginSettingsFrame_Leave);
            this.dalritiaPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.dhConfig)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.gridPatterns)).EndInit();
            ((ISupportInitialize)(this.dhPatterns)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private GroupBox groupBox1;
        private RadioButton File;
        private RadioButton Clipboard;
        private CheckBox OpenAfterCreatingFile;
        private DalritiaGrid gridPatterns;
        private DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        private Dalritia.Data.Components.ProxyHandle dhPatterns;
        private Panel panel1;
        private ToolStrip toolStrip1;
        private ToolStripButton addButton;
        private ToolStripButton editButton;
        private ToolStripButton delButton;
        private Dalritia.Data.Components.ProxyHandle dhConfig;
    }
}
