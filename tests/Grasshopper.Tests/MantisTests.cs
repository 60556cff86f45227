/*
 * Tests the Mantis exporter against a local tracker process that Tracker starts from a Python
 * script and ends on Dispose. Configure stores one set of tracker settings. OnSettingsPage hosts
 * the exporter's settings page and clicks on it, while Report opens MainForm with one log entry
 * and runs the grid's Report Mantis issue item. Both return what Dialogs.Answer saw in the modal
 * windows it answered, and Report also gathers the exceptions the handler would have shown.
 * Results are checked in stored settings, on the settings page, or in the issue rows that Issues
 * reads from the tracker.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Dalritia.Core;
using Dalritia.Core.Services;
using Dalritia.Data.Components;
using Dalritia.Framework;
using Dalritia.Framework.ServicesImplementation;
using Grasshopper.Core;
using Grasshopper.Core.Exporters;
using Grasshopper.Forms;
using Grasshopper.Plugin.Mantis.Settings;
using Xunit;

namespace Grasshopper.Tests
{
    /// <summary>
    /// The tracker stand-in on a free loopback port, with two users' passwords and the given projects.
    /// </summary>
    public sealed class Tracker : IDisposable
    {
        /// <summary>
        /// The tracker process, kept so that Dispose can end it.
        /// </summary>
        readonly Process server;

        public Tracker(params string[] projects)
        {
            var script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "mantis", "mantis_server.py");
            // Port 0 leaves the choice of port to the script, and each project name becomes its
            // own --project argument, so two names give two projects.
            var arguments = "\"" + script + "\" --port 0 --user alice:secret --user bob:hidden" + string.Concat(projects.Select(project => " --project " + project));
            server = Process.Start(new ProcessStartInfo("python3", arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            // The first line the server prints must end, after its last space, with the base URL;
            // page names are appended to it directly, as in Issues.
            Url = server.StandardOutput.ReadLine().Split(' ').Last();
        }

        public string Url { get; private set; }

        public IList<XElement> Issues()
        {
            // A null Proxy sends the request without a proxy to the loopback address, and the page
            // must be well-formed XML for XDocument.Parse.
            var page = XDocument.Parse(new WebClient { Proxy = null }.DownloadString(Url + "view_all_bug_page.php"));
            // Takes every tr element by local name, so namespaces don't matter, and skips the
            // first, leaving only issue rows to count; with no issues the list is empty.
            return page.Descendants().Where(row => row.Name.LocalName == "tr").Skip(1).ToList();
        }

        public void Dispose()
        {
            // Kill ends the server before its process handle is released.
            server.Kill();
            server.Dispose();
        }
    }

    public class MantisTests
    {
        public MantisTests()
        {
            Program.Start();
        }

        static ISvnExporter Mantis
        {
            get { return Shin.ServiceProvider.GetServices<ISvnExporter>().Single(exporter => exporter.Name == "Mantis exporter"); }
        }

        static void Configure(string url, string password)
        {
            // Stores a single MantisConfig in a list, always for the same user; only the URL and
            // password vary between tests.
            DalritiaFramework.AppStorage.SetValue(MantisConfig.StorageKey, new List<MantisConfig> { new MantisConfig { Url = url, User = "alice", Password = password } });
        }

        /// <summary>
        /// The settings page in a window, clicked as the test says; the windows it opens are answered.
        /// </summary>
        static List<string> OnSettingsPage(Action<Control> act, params Action<Form>[] answers)
        {
            var page = Mantis.Settings;
            using (var form = new Form { ClientSize = page.Size, Controls = { page } })
            {
                form.Show();
                var shown = Dialogs.Answer(() => act(page), answers);
                page.Dispose();
                return shown;
            }
        }

        /// <summary>
        /// Focus moves to the button first, as a mouse click moves it, so a field typed in is validated.
        /// </summary>
        static void Click(Control page, string button)
        {
            Dialogs.Find(page, button).Focus();
            ((Button)Dialogs.Find(page, button)).PerformClick();
        }

        static void Type(Control page, string field, string text)
        {
            // Focus goes to the field before typing, so a later Click, which focuses its button,
            // takes focus away from the field.
            Dialogs.Find(page, field).Focus();
            Dialogs.Find(page, field).Text = text;
        }

        [Fact]
        public void Settings_page_shows_the_stored_settings_and_keeps_what_is_typed()
        {
            // Storing the defaults makes the page start from the known default URL checked below.
            DalritiaFramework.AppStorage.SetValue(MantisConfig.StorageKey, MantisConfig.Default);
            OnSettingsPage(page =>
            {
                Assert.Equal("http://somedomain.com/mantis", Dialogs.Find(page, "Url").Text);
                Type(page, "Url", "http://127.0.0.1:1/mantis");
                Type(page, "User", "carol");
                Type(page, "Password", "typed");
                // This click moves focus off the Password field; the verification's own result
                // isn't checked.
                Click(page, "VerifyCredentials");
            });
            // A new AppStorage reads what the page stored, so all three typed values reached
            // storage.
            var stored = new AppStorage().GetValue(MantisConfig.StorageKey, MantisConfig.Default)[0];
            Assert.Equal("http://127.0.0.1:1/mantis carol typed", stored.Url + " " + stored.User + " " + stored.Password);
        }

        [Fact]
        public void Verify_credentials_tells_success_or_shows_the_login_error_and_the_log_lists_the_pages()
        {
            using (var tracker = new Tracker("Alpha"))
            {
                Configure(tracker.Url, "secret");
                // With the right password a single message box appears, and its answer closes it.
                Assert.Equal(new[] { "Verification was successful." }, OnSettingsPage(page => Click(page, "VerifyCredentials"), ok => ok.Close()));

                string log = null;
                // The log window's first control holds the text, which lists the tracker pages
                // requested during the check.
                OnSettingsPage(page => Click(page, "ShowLog"), window => { log = window.Controls[0].Text; window.Close(); });
                Assert.Contains("/my_view_page.php", log);

                Configure(tracker.Url, "wrong");
                string error = null;
                // A wrong password opens no window at all; the error appears on the page itself.
                Assert.Empty(OnSettingsPage(page =>
                {
                    Click(page, "VerifyCredentials");
                    // Answer has no answers to wait for, so this loop pumps messages for up to 30
                    // seconds until ExceptionPanel shows, because the verification finishes after
                    // the click returns.
                    for (var wait = DateTime.Now.AddSeconds(30); !Dialogs.Find(page, "ExceptionPanel").Visible && DateTime.Now < wait;)
                        Application.DoEvents();
                    error = Dialogs.Find(page, "ExceptionRichTextBox").Text;
                }));
                Assert.Equal("Could not log in - please check url and credentials.", error);
            }
        }
    
        /// <summary>
        /// The main window's "Report Mantis issue" on a log entry; the exception handler's reports
        /// are collected instead of shown.
        /// </summary>
        static List<string> Report(List<Exception> reported, params Action<Form>[] answers)
        {
            HandlingExceptionHandler handling = (sender, e) => { reported.Add(e.Exception); e.Handled = true; };
            Shin.ExceptionHandler.HandlingException += handling;
            try
            {
                using (var main = new MainForm())
                {
                    main.Show();
                    ((KHandle)typeof(MainForm).GetField("khEntries", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main))
                        .SetElement(new List<LogEntry> { new LogEntry { Revision = 12, Author = "alice", Message = "fixed the build" } });
                    var grid = (DataGridView)Dialogs.Find(main, "Grid");
                    // Selecting the first row gives the context-menu action an entry to report.
                    grid.CurrentCell = grid.Rows[0].Cells[0];
                    // The click runs inside Answer so the windows it opens are answered in order,
                    // and their list is returned before the handler is unhooked in finally.
                    return Dialogs.Answer(grid.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(item => item.Text == "Report Mantis issue").PerformClick, answers);
                }
            }
            finally
            {
                Shin.ExceptionHandler.HandlingException -= handling;
            }
        }

        /// <summary>
        /// An answer that does nothing, so the window it gets stays as it is, whereas Answer closes
        /// any window that has no answer.
        /// </summary>
        static void Leave(Form notifier)
        {
        }

        static Action<Form> Fill(string summary, DialogResult result)
        {
            return entry =>
            {
                // Controls are found by Tag inside the tpGeneral tab's only TableLayoutPanel;
                // category index 1 appears in the tracker as Build.
                var table = entry.Controls.Find("tpGeneral", true)[0].Controls.OfType<TableLayoutPanel>().Single();
                table.Controls.OfType<ComboBox>().Single(box => (string)box.Tag == "category").SelectedIndex = 1;
                table.Controls.OfType<TextBox>().Single(box => (string)box.Tag == "summary").Text = summary;
                table.Controls.OfType<RichTextBox>().Single(box => (string)box.Tag == "description").Text = "Seen in r12";
                // OK submits the entry and Cancel drops it, as the tests check in the issue rows.
                Dialogs.Press(entry, result);
            };
        }

        [Fact]
        public void Report_asks_for_the_project_shows_the_form_and_submits_it_on_OK_only()
        {
            using (var tracker = new Tracker("Alpha", "Beta"))
            {
                Configure(tracker.Url, "secret");
                var reported = new List<Exception>();
                // The windows come in order: HopperNotifier, left open by Leave; the project
                // choice, set to index 1, which the issue shows as Beta; then the entry form.
                var shown = Report(reported, Leave, project =>
                {
                    project.Controls.Find("tpGeneral", true)[0].Controls.OfType<ComboBox>().Single().SelectedIndex = 1;
                    Dialogs.Press(project, DialogResult.OK);
                }, Fill("Build breaks", DialogResult.OK));
                Assert.Empty(reported);
                Assert.Equal(new[] { "HopperNotifier", "Select project...", "Edit Mantis entry" }, shown);
                var issue = Assert.Single(tracker.Issues());
                Assert.Equal(new[] { "Beta", "alice", "Build", "Build breaks", "Seen in r12" },
                    new[] { "project", "reporter", "category", "summary", "description" }.Select(column => issue.Elements().Single(cell => (string)cell.Attribute("class") == column).Value));

                // OK on the project dialog with its default choice and then Cancel on the form
                // adds no issue, so one row remains.
                Report(reported, Leave, project => Dialogs.Press(project, DialogResult.OK), Fill("Cancelled", DialogResult.Cancel));
                Assert.Empty(reported);
                Assert.Single(tracker.Issues());

                // Closing the project dialog ends the report before the form.
                Assert.Equal(new[] { "HopperNotifier", "Select project..." }, Report(reported, Leave, project => project.Close()));
                Assert.Empty(reported);
                Assert.Single(tracker.Issues());
            }
        }

        [Fact]
        public void Report_with_a_failed_login_goes_to_the_exception_handler_and_with_one_project_asks_nothing()
        {
            using (var tracker = new Tracker("Alpha"))
            {
                Configure(tracker.Url, "wrong");
                var reported = new List<Exception>();
                // With no answers every window is closed, and the failed login reaches the handler
                // as a single exception carrying the login message.
                Report(reported);
                Assert.Equal("Could not log in - please check url and credentials.", Assert.Single(reported).Message);

                Configure(tracker.Url, "secret");
                reported.Clear();
                // With one project there is no project dialog, so only two windows open.
                Assert.Equal(new[] { "HopperNotifier", "Edit Mantis entry" }, Report(reported, Leave, Fill("Only project", DialogResult.OK)));
                Assert.Empty(reported);
                // The row's second cell is the project, here the only one configured.
                Assert.Equal("Alpha", Assert.Single(tracker.Issues()).Elements().ElementAt(1).Value);
            }
        }
    }
}
