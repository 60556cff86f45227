/*
 * Settings page for the Subversion client path. The constructor puts the stored
 * SvnClientGlobalSettings into khSettings, or SvnClientGlobalSettings.Default when nothing is
 * stored. The PathToSvnClient box edits that element, and Unload writes it back under the same
 * key.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dalritia.Framework;
using Grasshopper.Core.Exporters;

namespace Grasshopper.SvnGeneric
{
    /// <summary>
    /// Settings page for the path to the Subversion client, kept in app storage under
    /// SvnClientGlobalSettings.StorageKey.
    /// </summary>
    public class SvnSettingsFrame : SettingsFrame
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private TextBox PathToSvnClient;
        private Dalritia.Data.Components.KHandle khSettings;

        public SvnSettingsFrame()
        {
            InitializeComponent();
            khSettings.SetElement(new List<object> { DalritiaFramework.AppStorage.GetValue(SvnClientGlobalSettings.StorageKey, SvnClientGlobalSettings.Default) });
        }

        private void SvnSettingsFrame_Unload(object sender, EventArgs e)
        {
            // GetElement returns the one element set in the constructor, now holding the edited
            // path, and it is saved under the key it was read from.
            DalritiaFramework.AppStorage.SetValue(SvnClientGlobalSettings.StorageKey, khSettings.GetElement());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new Label();
            this.PathToSvnClient = new TextBox();
            this.khSettings = new Dalritia.Data.Components.KHandle(this.components);
            this.dalritiaPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dalritiaPanel1
            // 
            this.dalritiaPanel1.Controls.Add(this.PathToSvnClient);
            this.dalritiaPanel1.Controls.Add(this.label1);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Name = "label1";
            this.label1.Text = "Path to Subversion client";
            // 
            // PathToSvnClient
            // 
            this.PathToSvnClient.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.PathToSvnClient.DataBindings.Add(new Binding("Text", this.khSettings, "PathToSvnClient", true, DataSourceUpdateMode.OnPropertyChanged));
            this.PathToSvnClient.Location = new System.Drawing.Point(20, 42);
            this.PathToSvnClient.Name = "PathToSvnClient";
            this.PathToSvnClient.Size = new System.Drawing.Size(465, 20);
            // 
            // khSettings
            // 
            this.khSettings.Type = typeof(SvnClientGlobalSettings);
            // 
            // SvnSettingsFrame
            // 
            this.Name = "SvnSettingsFrame";
            this.Unload += new EventHandler(this.SvnSettingsFrame_Unload);
            this.dalritiaPanel1.ResumeLayout(false);
            this.dalritiaPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
