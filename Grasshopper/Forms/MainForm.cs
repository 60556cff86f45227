/*
 * Main window of the log viewer. khConfig holds one SvnConfiguration, loaded from app storage and
 * bound to the URL, user and password boxes. khEntries holds the LogEntry list that Grid shows.
 * Get log commits the pending edit, saves the configuration, and replaces the entries with what
 * SvnClient returns for the Parameters text. Export shows the chosen exporter's wizard frame and
 * hands it the entries on OK, Settings shows the exporters' settings pages in tabs, and the grid's
 * context menu runs single actions on the current row. All four click handlers pass their
 * exceptions to Shin.ExceptionHandler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dalritia.Core;
using Dalritia.Core.Forms;
using Dalritia.Data.Components;
using Dalritia.Framework;
using Dalritia.WinForms;
using Grasshopper.Common;
using Grasshopper.Core;
using Grasshopper.Core.Exporters;

namespace Grasshopper.Forms
{
    /// <summary>
    /// The main window: the repository to read, the log entries it gave, the exporters with their
    /// wizards, every exporter's single actions on the entries, and the plug-ins' settings.
    /// </summary>
    public class MainForm : DalritiaForm
    {
        /// <summary>
        /// InitializeComponent has to run first, because it creates the handles, the combo box and
        /// the menu used below.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // The stored configuration, or SvnConfiguration.Default when none was saved, becomes
            // the single element that the Url, User and Password boxes bind to.
            khConfig.SetElement(new List<SvnConfiguration> { DalritiaFramework.AppStorage.GetValue(SvnConfiguration.StorageKey, SvnConfiguration.Default) });
            // An empty list replaces the bare type set through khEntries.Type, so the grid starts
            // with no rows.
            khEntries.SetElement(new List<LogEntry>());
            Exporters.DisplayMember = "Name";
            // Only exporters with a WizardFrame are listed, because Export_Click shows that frame
            // in a dialog.
            Exporters.DataSource = PluginEntity.GetFromList(Shin.ServiceProvider.GetServices<ISvnExporter>().Where(exporter => exporter.WizardFrame != null));
            // Single actions come from every exporter, including those left out of the combo box;
            // a null SingleActions counts as no actions.
            foreach (var action in Shin.ServiceProvider.GetServices<ISvnExporter>().SelectMany(exporter => exporter.SingleActions ?? new List<ISvnExporterSingleAction>()))
            {
                // The action is kept in Tag, so the one shared handler can tell which action to
                // run.
                var item = new ToolStripMenuItem(action.Caption, action.Image) { Tag = action };
                item.Click += SingleAction_Click;
                EntryActions.Items.Add(item);
            }
        }

        public IList<LogEntry> Entries
        {
            // A new list is copied from the handle on each read, so adding to it adds no grid
            // rows.
            get { return khEntries.GetAsIList<LogEntry>(); }
        }

        private void GetLog_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a connection field that is still being edited, so the saved and used
                // configuration includes it.
                khConfig.GetCurrencyManager(BindingContext).EndCurrentEdit();
                var config = (SvnConfiguration)khConfig.GetElement();
                // The configuration is saved before the query, so it is kept even when the log
                // request below throws.
                DalritiaFramework.AppStorage.SetValue(SvnConfiguration.StorageKey, config);
                var client = new SvnClient(Shin.ServiceProvider.GetService<ISvnTool>(), config);
                // SetElement swaps in the whole new list, so the grid shows only this query's
                // entries.
                khEntries.SetElement((IList)client.GetLogEntries(Parameters.Text));
            }
            catch (Exception ex)
            {
                Shin.ExceptionHandler.Handle(ex);
            }
        }

        private void Export_Click(object sender, EventArgs e)
        {
            try
            {
                var exporter = (PluginEntity)Exporters.SelectedItem;
                // Nothing is selected when no exporter has a wizard frame.
                if (exporter == null) return;
                // Commits a developer comment still being typed in the grid, so the exporter sees
                // it.
                Grid.EndEdit();
                var frame = exporter.WizardFrame;
                // Cancel, Escape or closing the window stops here, with the settings not accepted
                // and nothing exported.
                if (ShowDialog(exporter.Name, frame, true) != DialogResult.OK) return;
                frame.OnAcceptSettings();
                exporter.ProcessWizard(Entries);
            }
            catch (Exception ex)
            {
                Shin.ExceptionHandler.Handle(ex);
            }
        }

        /// <summary>
        /// One page per plug-in with settings; the pages save what they hold on Leave or Unload,
        /// so focus passes through each page and the pages are disposed when the dialog closes.
        /// </summary>
        private void Settings_Click(object sender, EventArgs e)
        {
            try
            {
                var tabs = new TabControl { Dock = DockStyle.Fill };
                var pages = new List<SettingsFrame>();
                foreach (var exporter in Shin.ServiceProvider.GetServices<ISvnExporter>())
                {
                    var page = exporter.Settings;
                    // Exporters without a settings page get no tab.
                    if (page == null) continue;
                    page.Dock = DockStyle.Fill;
                    tabs.TabPages.Add(new TabPage(exporter.Name) { Controls = { page } });
                    pages.Add(page);
                }
                // With withCancel false there is a single Close button, which Escape also
                // triggers.
                var dialog = NewDialog("Settings", tabs, false);
                dialog.FormClosing += (s, args) =>
                {
                    // Every tab is visited, not only the open one, so a page the user never opened
                    // still takes focus once and then loses it.
                    foreach (TabPage tab in tabs.TabPages)
                    {
                        tabs.SelectedTab = tab;
                        // Controls[0] is the SettingsFrame that was put into this tab above.
                        dialog.ActiveControl = tab.Controls[0];
                        dialog.ActiveControl = dialog.AcceptButton as Control;
                    }
                };
                dialog.ShowDialog(this);
                pages.ForEach(page => page.Dispose());
                dialog.Dispose();
            }
            catch (Exception ex)
            {
                Shin.ExceptionHandler.Handle(ex);
            }
        }

        private void SingleAction_Click(object sender, EventArgs e)
        {
            try
            {
                // No row is current when the grid is empty, and then the action is skipped.
                if (Grid.CurrentRow == null) return;
                Grid.EndEdit();
                ((ISvnExporterSingleAction)((ToolStripItem)sender).Tag).Process((LogEntry)Grid.CurrentRow.DataBoundItem);
            }
            catch (Exception ex)
            {
                Shin.ExceptionHandler.Handle(ex);
            }
        }

        private void Grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right-click makes the clicked row current before the menu opens, so the action
            // runs on that row; RowIndex -1 (the header) is ignored, and Math.Max turns column -1
            // into the first cell.
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
                Grid.CurrentCell = Grid.Rows[e.RowIndex].Cells[Math.Max(e.ColumnIndex, 0)];
        }

        private DialogResult ShowDialog(string title, Control content, bool withCancel)
        {
            using (var dialog = NewDialog(title, content, withCancel))
                return dialog.ShowDialog(this);
        }

        /// <summary>
        /// A dialog holding the content above a bar with OK (and Cancel) buttons.
        /// </summary>
        private static DalritiaForm NewDialog(string title, Control content, bool withCancel)
        {
            // With Cancel, OK sits at x 330 and Cancel at 411; without it, the Close button takes
            // x 411, 411 + 75 = 486, leaving 8 pixels of the 494-wide bar.
            var ok = new Button { Text = withCancel ? "OK" : "Close", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new System.Drawing.Point(withCancel ? 330 : 411, 8) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new System.Drawing.Point(411, 8), Visible = withCancel };
            content.Dock = DockStyle.Fill;
            var bar = new Panel { Size = new System.Drawing.Size(494, 40), Dock = DockStyle.Bottom, Controls = { ok, cancel } };
            // CancelButton falls back to the OK/Close button, so Escape still closes the dialog
            // when Cancel is hidden.
            var dialog = new DalritiaForm
            {
                Text = title,
                ClientSize = new System.Drawing.Size(494, 340),
                FormBorderStyle = FormBorderStyle.SizableToolWindow,
                StartPosition = FormStartPosition.CenterParent,
                ShowInTaskbar = false,
                AcceptButton = ok,
                CancelButton = withCancel ? cancel : ok,
            };
            // The content is added before the bar, so the bar is docked first and takes the bottom
            // 40 pixels, and the content fills the remaining 300 of the 340.
            dialog.Controls.Add(content);
            dialog.Controls.Add(bar);
            return dialog;
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private DalritiaPanel dalritiaPanel1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private TextBox Url;
        private TextBox User;
        private TextBox Password;
        private TextBox Parameters;
        private Button GetLog;
        private ComboBox Exporters;
        private Button Export;
        private Button Settings;
        private DalritiaGrid Grid;
        private ContextMenuStrip EntryActions;
        /// <summary>
        /// Holds the one SvnConfiguration that the connection boxes edit.
        /// </summary>
        private KHandle khConfig;
        /// <summary>
        /// Holds the LogEntry list that the grid shows and that Entries copies.
        /// </summary>
        private KHandle khEntries;

        /// <summary>
        /// The container disposes EntryActions, khConfig and khEntries, which were all created with
        /// it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Grid binds to khEntries with fixed columns (AutoGenerateColumns off), and only the
        /// developer comment column is editable; the fill weights add up to 100, so Message takes
        /// 35 percent of the width. Parameters is not bound, so its text is never stored.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            dalritiaPanel1 = new DalritiaPanel();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            Url = new TextBox();
            User = new TextBox();
            Password = new TextBox();
            Parameters = new TextBox();
            GetLog = new Button();
            Exporters = new ComboBox();
            Export = new Button();
            Settings = new Button();
            Grid = new DalritiaGrid();
            EntryActions = new ContextMenuStrip(components);
            khConfig = new KHandle(components);
            khEntries = new KHandle(components);
            dalritiaPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)Grid).BeginInit();
            SuspendLayout();
            // 
            // khConfig, khEntries
            // 
            khConfig.Type = typeof(SvnConfiguration);
            khEntries.Type = typeof(LogEntry);
            // 
            // dalritiaPanel1
            // 
            dalritiaPanel1.Controls.AddRange(new Control[] { label1, Url, label2, User, label3, Password, label4, Parameters, GetLog, label5, Exporters, Export, Settings });
            dalritiaPanel1.Dock = DockStyle.Top;
            dalritiaPanel1.Name = "dalritiaPanel1";
            dalritiaPanel1.Size = new System.Drawing.Size(784, 72);
            // 
            // labels
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 12);
            label1.Text = "Repository URL";
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(392, 12);
            label2.Text = "User";
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(552, 12);
            label3.Text = "Password";
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(12, 43);
            label4.Text = "Parameters";
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(392, 43);
            label5.Text = "Exporter";
            // 
            // Url, User, Password, Parameters
            // 
            Url.DataBindings.Add(new Binding("Text", khConfig, "Url", true, DataSourceUpdateMode.OnPropertyChanged));
            Url.Location = new System.Drawing.Point(104, 9);
            Url.Name = "Url";
            Url.Size = new System.Drawing.Size(280, 20);
            User.DataBindings.Add(new Binding("Text", khConfig, "User", true, DataSourceUpdateMode.OnPropertyChanged));
            User.Location = new System.Drawing.Point(432, 9);
            User.Name = "User";
            User.Size = new System.Drawing.Size(112, 20);
            Password.DataBindings.Add(new Binding("Text", khConfig, "Password", true, DataSourceUpdateMode.OnPropertyChanged));
            Password.Location = new System.Drawing.Point(616, 9);
            Password.Name = "Password";
            Password.PasswordChar = '*';
            Password.Size = new System.Drawing.Size(156, 20);
            Parameters.Location = new System.Drawing.Point(104, 40);
            Parameters.Name = "Parameters";
            Parameters.Size = new System.Drawing.Size(192, 20);
            Parameters.Text = "--limit 100";
            // 
            // GetLog
            // 
            GetLog.Location = new System.Drawing.Point(304, 38);
            GetLog.Name = "GetLog";
            GetLog.Size = new System.Drawing.Size(80, 24);
            GetLog.Text = "Get log";
            GetLog.Click += GetLog_Click;
            // 
            // Exporters, Export, Settings
            // 
            Exporters.DropDownStyle = ComboBoxStyle.DropDownList;
            Exporters.Location = new System.Drawing.Point(448, 40);
            Exporters.Name = "Exporters";
            Exporters.Size = new System.Drawing.Size(160, 21);
            Export.Location = new System.Drawing.Point(616, 38);
            Export.Name = "Export";
            Export.Size = new System.Drawing.Size(72, 24);
            Export.Text = "Export...";
            Export.Click += Export_Click;
            Settings.Location = new System.Drawing.Point(696, 38);
            Settings.Name = "Settings";
            Settings.Size = new System.Drawing.Size(76, 24);
            Settings.Text = "Settings...";
            Settings.Click += Settings_Click;
            // 
            // Grid
            // 
            Grid.AllowUserToAddRows = false;
            Grid.AllowUserToDeleteRows = false;
            Grid.AutoGenerateColumns = false;
            Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Grid.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewTextBoxColumn { DataPropertyName = "Revision", HeaderText = "Revision", ReadOnly = true, FillWeight = 10 },
                new DataGridViewTextBoxColumn { DataPropertyName = "Date", HeaderText = "Date", ReadOnly = true, FillWeight = 20 },
                new DataGridViewTextBoxColumn { DataPropertyName = "Author", HeaderText = "Author", ReadOnly = true, FillWeight = 15 },
                new DataGridViewTextBoxColumn { DataPropertyName = "Message", HeaderText = "Message", ReadOnly = true, FillWeight = 35 },
                new DataGridViewTextBoxColumn { DataPropertyName = "DevComment", HeaderText = "Developer comment", FillWeight = 20 } });
            Grid.ContextMenuStrip = EntryActions;
            Grid.DataSource = khEntries;
            Grid.Dock = DockStyle.Fill;
            Grid.Name = "Grid";
            Grid.RowHeadersVisible = false;
            Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Grid.CellMouseDown += Grid_CellMouseDown;
            // 
            // MainForm
            // 
            ClientSize = new System.Drawing.Size(784, 461);
            Controls.Add(Grid);
            Controls.Add(dalritiaPanel1);
            Name = "MainForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Grasshopper";
            dalritiaPanel1.ResumeLayout(false);
            dalritiaPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)Grid).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
