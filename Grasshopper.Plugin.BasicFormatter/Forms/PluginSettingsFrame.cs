/*
 * Loads the saved formatter configuration, shows its pattern list in the grid for the toolbar to
 * add, edit and delete, and on leaving commits the edits, copies the patterns back and saves the
 * configuration.
 */
namespace Grasshopper.Plugin.BasicFormatter.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows.Forms;
    using Grasshopper.Core.Exporters;
    using Grasshopper.Plugin.BasicFormatter.Common;
    using Grasshopper.Plugin.BasicFormatter.Settings;
    using Dalritia.Core;
    using Dalritia.Data.Common;
    using static Dalritia.Framework.DalritiaFramework;

    public sealed partial class PluginSettingsFrame : SettingsFrame
    {
        public PluginSettingsFrame()
        {
            this.InitializeComponent();

            this.dhConfig.SetElement(AppStorage.GetValue(BasicFormatterConfig.StorageKey, BasicFormatterConfig.Default));
            // Must follow the line above, since the patterns come from the config element it has
            // just set.
            this.dhPatterns.SetElement(this.dhConfig.GetCurrentElement<BasicFormatterConfig>(this.BindingContext).Patterns);
        }

        private void File_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox is usable only while File output is selected.
            this.OpenAfterCreatingFile.Enabled = this.File.Checked;
        }

        private void PluginSettingsFrame_Leave(object sender, EventArgs e)
        {
            // Commits pending bound edits so the radio and checkbox values reach the config before
            // saving.
            this.dhConfig.GetCurrencyManager(this.BindingContext).EndCurrentEdit();
            // Replaces the config's patterns with what the grid proxy now holds.
            this.dhConfig.GetCurrentElement<BasicFormatterConfig>(this.BindingContext).Patterns = this.dhPatterns.GetAsIList<FormatPattern>().ToList();
            AppStorage.SetValue(BasicFormatterConfig.StorageKey, this.dhConfig.Elements.Cast<BasicFormatterConfig>().ToList());
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            var item = Shin.Factory.New<FormatPattern>(null, new HybridDictionary());
            // A null result adds nothing.
            if (item == null) return;

            // Detaching and rebinding makes the grid rebuild its rows from the changed list.
            this.gridPatterns.DataSource = null;
            this.dhPatterns.Add(item);
            this.gridPatterns.DataSource = this.dhPatterns;
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            if (this.gridPatterns.CurrentRow == null) return;
            Shin.Factory.Edit(this.gridPatterns.CurrentRow.DataBoundItem, null, new HybridDictionary());
        }

        private void delButton_Click(object sender, EventArgs e)
        {
            if (this.gridPatterns.CurrentRow == null) return;
            // Any answer but Yes leaves the list untouched.
            if (Shin.DialogUI.ShowQuestion("Are you sure you want to delete selected format pattern?") != DialogResult.Yes) return;
            // Read before detaching, while the current row still exists.
            var item = this.gridPatterns.CurrentRow.DataBoundItem;
            this.gridPatterns.DataSource = null;
            this.dhPatterns.Remove(item);
            this.gridPatterns.DataSource = this.dhPatterns;
        }
    }
}
