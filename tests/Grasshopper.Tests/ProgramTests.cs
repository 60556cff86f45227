/*
 * Checks start-up as a whole: plug-ins found in the Plugins folder and registered as services, the
 * main window's exporter list and context menu, the critical-error path of Program.Main, and the
 * dummy entries that SvnClient makes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dalritia.Core;
using Grasshopper.Common;
using Grasshopper.Core;
using Grasshopper.Core.Exporters;
using Grasshopper.Forms;
using Xunit;

namespace Grasshopper.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void Plugins_in_the_Plugins_folder_are_created_and_registered_at_start()
        {
            Program.Start();
            // PluginEntity.GetFromList wraps the registered exporters; the names are sorted before
            // comparing, so registration order doesn't matter.
            var plugins = PluginEntity.GetFromList(Shin.ServiceProvider.GetServices<ISvnExporter>());
            Assert.Equal(new[] { "Mantis exporter", "Subversion (generic)", "Text Formatter" }, plugins.Select(plugin => plugin.Name).OrderBy(name => name));
            // Each plug-in's assembly was loaded from the Plugins folder under the test domain's
            // base folder.
            Assert.All(plugins, plugin => Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins"), Path.GetDirectoryName(plugin.Plugin.GetType().Assembly.Location)));
            Assert.Equal("SVN (generic)", Shin.ServiceProvider.GetService<ISvnTool>().Name);
            // A name that no plug-in answers is left to the runtime.
            Assert.Throws<FileNotFoundException>(() => Assembly.Load("Grasshopper.Plugin.Missing"));
        }

        [Fact]
        public void Main_window_opens_with_the_exporters_that_offer_a_wizard_and_every_single_action()
        {
            Program.Start();
            using (var form = new MainForm())
            {
                form.Show();
                var exporters = (ComboBox)Dialogs.Find(form, "Exporters");
                // Only Text Formatter is listed, so neither of the other two exporters is offered
                // as a wizard here.
                Assert.Equal(new[] { "Text Formatter" }, exporters.Items.Cast<PluginEntity>().Select(exporter => exporter.Name));
                Assert.Equal(new[] { "Report Mantis issue" }, ((DataGridView)Dialogs.Find(form, "Grid")).ContextMenuStrip.Items.Cast<ToolStripItem>().Select(item => item.Text));
            }
        }

        [Fact]
        public void A_critical_error_in_the_message_loop_is_shown_and_the_program_exits()
        {
            // The test domain's base folder as the program's own, whichever test runs first.
            Program.Start();
            // Main is private and static, so it is reached by reflection on the Program type in
            // MainForm's assembly.
            var main = typeof(MainForm).Assembly.GetType("Grasshopper.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            var failure = new Timer { Interval = 500 };
            // The timer stops itself before throwing, so the exception is raised once, inside the
            // message loop that Main runs.
            failure.Tick += (sender, e) => { failure.Stop(); throw new InvalidOperationException("loop failure"); };
            failure.Start();
            // The one window seen is the error message box; Answer closes it because no answers
            // are given, and Main then returns.
            var shown = Dialogs.Answer(() => main.Invoke(null, null));
            Shin.MainForm = null;
            Assert.Contains("has to close", Assert.Single(shown));
            Assert.Contains("loop failure", shown[0]);
        }

        [Fact]
        public void Dummy_log_entries_have_revisions_from_zero()
        {
            // Four dummy entries are numbered from 0 to 3, one per index.
            var entries = new SvnClient(null, SvnConfiguration.Default).GetDummyLogEntries(4);
            Assert.Equal(new[] { 0, 1, 2, 3 }, entries.Select(entry => entry.Revision));
        }
    }
}
