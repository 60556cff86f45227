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
        readonly Process server;

        public Tracker(params string[] projects)
        {
            var script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "mantis", "mantis_server.py");
            var arguments = "\"" + script + "\" --port 0 --user alice:secret --user bob:hidden" + string.Concat(projects.Select(project => " --project " + project));
            server = Process.Start(new ProcessStartInfo("python3", arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            Url = server.StandardOutput.ReadLine().Split(' ').Last();
        }

        public string Url { get; private set; }

        public IList<XElement> Issues()
        {
            var page = XDocument.Parse(new WebClient { Proxy = null }.DownloadString(Url + "view_all_bug_page.php"));
            return page.Descendants().Where(row => row.Name.LocalName == "tr").Skip(1).ToList();
        }

        public void Dispose()
        {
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
                var shown = Dialogs.Answer(() =>
                {
                    act(page);
                    for (var wait = DateTime.Now.AddSeconds(30); Application.OpenForms.Count < 3 && !Dialogs.Find(page, "ExceptionPanel").Visible && DateTime.Now < wait;)
                        Application.DoEvents();
                }, answers);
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
            Dialogs.Find(page, field).Focus();
            Dialogs.Find(page, field).Text = text;
        }

        [Fact]
        public void Settings_page_shows_the_stored_settings_and_keeps_what_is_typed()
        {
            DalritiaFramework.AppStorage.SetValue(MantisConfig.StorageKey, MantisConfig.Default);
            OnSettingsPage(page =>
            {
                Assert.Equal("http://somedomain.com/mantis", Dialogs.Find(page, "Url").Text);
                Type(page, "Url", "http://127.0.0.1:1/mantis");
                Type(page, "User", "carol");
                Type(page, "Password", "typed");
                Click(page, "VerifyCredentials");
            });
            var stored = new AppStorage().GetValue(MantisConfig.StorageKey, MantisConfig.Default)[0];
            Assert.Equal("http://127.0.0.1:1/mantis carol typed", stored.Url + " " + stored.User + " " + stored.Password);
        }

        [Fact]
        public void Verify_credentials_tells_success_or_shows_the_login_error_and_the_log_lists_the_pages()
        {
            using (var tracker = new Tracker("Alpha"))
            {
                Configure(tracker.Url, "secret");
                Assert.Equal(new[] { "Verification was successful." }, OnSettingsPage(page => Click(page, "VerifyCredentials"), ok => ok.Close()));

                string log = null;
                OnSettingsPage(page => Click(page, "ShowLog"), window => { log = window.Controls[0].Text; window.Close(); });
                Assert.Contains("/my_view_page.php", log);

                Configure(tracker.Url, "wrong");
                string error = null;
                Assert.Empty(OnSettingsPage(page =>
                {
                    Click(page, "VerifyCredentials");
                    for (var wait = DateTime.Now.AddSeconds(30); !Dialogs.Find(page, "ExceptionPanel").Visible && DateTime.Now < wait;)
                        Application.DoEvents();
                    error = Dialogs.Find(page, "ExceptionRichTextBox").Text;
                }));
                Assert.Equal("Could not log in - please check url and credentials.", error);
            }
        }
    }
}
