using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dalritia.Core;
using Grasshopper.Core;

namespace Grasshopper.Tests
{
    /// <summary>
    /// Starts the program's services the way Program.Main does, once, and again after a test
    /// replaced the provider through Shin.Initialize.
    /// </summary>
    static class Program
    {
        public static void Start()
        {
            if (Shin.ServiceProvider != null && Shin.ServiceProvider.GetServices<ISvnTool>().Count > 0) return;
            // xunit's test domain has its base folder without the final separator that the
            // program's own domain has; CorePluginProvider appends "Plugins" to it.
            var setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
            if (!setup.ApplicationBase.EndsWith("/")) setup.ApplicationBase += "/";
            Hopper.Initialize();
        }
    }

    /// <summary>
    /// Answers the modal windows that open while an action runs, in order, and tells what each
    /// one said (a message box's text, or another window's title).
    /// </summary>
    static class Dialogs
    {
        public static List<string> Answer(Action action, params Action<Form>[] answers)
        {
            var seen = new List<string>();
            var handled = new HashSet<Form>();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Modal || !form.Visible || !handled.Add(form)) continue;
                    var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    seen.Add(text != null ? (string)text.GetValue(form) : form.Text);
                    // Answered from the window's own queue, so that a window the answer opens is
                    // answered in turn.
                    var answer = seen.Count <= answers.Length ? answers[seen.Count - 1] : (Action<Form>)(window => window.Close());
                    form.BeginInvoke(answer, form);
                }
            };
            timer.Start();
            try
            {
                action();
                // Work that goes on in the background opens its windows later.
                for (var wait = DateTime.Now.AddSeconds(30); seen.Count < answers.Length && DateTime.Now < wait;)
                    Application.DoEvents();
            }
            finally { timer.Dispose(); }
            return seen;
        }

        public static void Press(Form form, DialogResult result)
        {
            form.DialogResult = result;
        }

        public static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true).First();
        }
    }
}
