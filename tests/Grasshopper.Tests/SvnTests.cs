/*
 * Runs the generic Subversion exporter against the real svn tools. NewRepository builds a fresh
 * repository with svnadmin and svn, SetClientPath sets the client path on the exporter's settings
 * page, and GetLog drives the main window's Get log button. The tests check the entries and grid
 * rows for a working path, the handler's report for a missing one, and that the path outlives the
 * instance that stored it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dalritia.Core;
using Dalritia.Core.Services;
using Dalritia.Framework;
using Dalritia.Framework.ServicesImplementation;
using Grasshopper.Core;
using Grasshopper.Core.Exporters;
using Grasshopper.Forms;
using Grasshopper.SvnGeneric;
using Xunit;

namespace Grasshopper.Tests
{
    public class SvnTests
    {
        public SvnTests()
        {
            Program.Start();
        }

        static void Run(string file, string arguments)
        {
            // Waits for the process to end so the next command sees its changes; the exit code is
            // not checked.
            using (var process = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false }))
                process.WaitForExit();
        }

        /// <summary>
        /// A local repository with four commits by two authors.
        /// </summary>
        static string NewRepository()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Run("svnadmin", "create " + path);
            for (int i = 1; i <= 4; i++)
                Run("svn", string.Format("mkdir -q -m \"change {0}\" --username {1} file://{2}/dir{0}", i, i % 2 == 0 ? "alice" : "bob", path));
            return "file://" + path;
        }

        static void SetClientPath(string path)
        {
            var page = Shin.ServiceProvider.GetServices<ISvnExporter>().Single(exporter => exporter.Name == "Subversion (generic)").Settings;
            using (var form = new Form { Controls = { page } })
            {
                form.Show();
                Dialogs.Find(page, "PathToSvnClient").Text = path;
                // The page is disposed before the form, and the tests read the stored path only
                // afterwards.
                page.Dispose();
            }
        }

        static LogEntry[] GetLog(MainForm form, string url, string parameters)
        {
            Dialogs.Find(form, "Url").Text = url;
            Dialogs.Find(form, "Parameters").Text = parameters;
            // No answers are given, so any window the click opened would be closed and counted,
            // failing the Empty check.
            Assert.Empty(Dialogs.Answer(((Button)Dialogs.Find(form, "GetLog")).PerformClick));
            return form.Entries.ToArray();
        }

        [Fact]
        public void Get_log_shows_the_revisions_that_svn_log_gives()
        {
            SetClientPath("/usr/bin/svn");
            using (var form = new MainForm())
            {
                form.Show();
                // -r 1:3 limits the log to the first three of the four commits.
                var entries = GetLog(form, NewRepository(), "-r 1:3");
                Assert.Equal(new[] { "1 bob change 1", "2 alice change 2", "3 bob change 3" }, entries.Select(entry => entry.Revision + " " + entry.Author + " " + entry.Message));
                // The commits were made moments before, so each date lies within five minutes of
                // now.
                Assert.All(entries, entry => Assert.True(Math.Abs((DateTime.Now - entry.Date).TotalMinutes) < 5));
                Assert.Equal(3, ((DataGridView)Dialogs.Find(form, "Grid")).Rows.Count);
            }
        }

        [Fact]
        public void A_wrong_client_path_is_reported_through_the_exception_handler()
        {
            SetClientPath("/nowhere/svn");
            Exception reported = null;
            HandlingExceptionHandler handling = (sender, e) => { reported = e.Exception; e.Handled = true; };
            Shin.ExceptionHandler.HandlingException += handling;
            try
            {
                using (var form = new MainForm())
                {
                    form.Show();
                    // A missing client yields no entries, and the error goes only to the handler.
                    Assert.Empty(GetLog(form, NewRepository(), ""));
                }
            }
            finally
            {
                Shin.ExceptionHandler.HandlingException -= handling;
            }
            Assert.StartsWith("No subversion client found on given path!", reported.Message);
        }

        [Fact]
        public void The_client_path_set_on_the_settings_page_is_kept_after_a_restart()
        {
            SetClientPath("/opt/svn");
            // A new AppStorage reads the stored SvnClientGlobalSettings, so the path set on the
            // page was written to storage.
            Assert.Equal("/opt/svn", new AppStorage().GetValue(SvnClientGlobalSettings.StorageKey, SvnClientGlobalSettings.Default).PathToSvnClient);
        }
    }
}
