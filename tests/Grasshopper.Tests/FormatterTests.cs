/*
 * Drives the Text Formatter exporter through the main window. Configure stores the formatter
 * settings, and Export opens MainForm, puts the fixed Entries into its private khEntries handle,
 * clicks Export, then answers the wizard and any later windows through Dialogs.Answer. Output is
 * read back from the clipboard or a file, and errors come back as the exceptions
 * Shin.ExceptionHandler would have shown. The settings-page test changes the stored patterns and
 * then checks that the wizard offers them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dalritia.Core;
using Dalritia.Core.Services;
using Dalritia.Data.Components;
using Dalritia.Framework;
using Dalritia.Framework.ServicesImplementation;
using Grasshopper.Core;
using Grasshopper.Core.Exporters;
using Grasshopper.Forms;
using Grasshopper.Plugin.BasicFormatter.Common;
using Grasshopper.Plugin.BasicFormatter.Settings;
using Xunit;

namespace Grasshopper.Tests
{
    public class FormatterTests
    {
        /// <summary>
        /// Only the first entry has a DevComment, so {msg-dev} comes out empty for the second.
        /// </summary>
        static readonly LogEntry[] Entries =
        {
            new LogEntry { Revision = 7, Author = "alice", Message = "first", Date = new DateTime(2026, 1, 2), DevComment = "checked" },
            new LogEntry { Revision = 8, Author = "bob", Message = "second", Date = new DateTime(2026, 1, 3) },
        };

        public FormatterTests()
        {
            Program.Start();
        }

        static ISvnExporter Formatter
        {
            get { return Shin.ServiceProvider.GetServices<ISvnExporter>().Single(exporter => exporter.Name == "Text Formatter"); }
        }

        static void Configure(bool storeInFile, bool openFile)
        {
            // The first element of BasicFormatterConfig.Default gets the two flags, and the whole
            // config is stored under its StorageKey before any export runs.
            var config = BasicFormatterConfig.Default;
            config[0].StoreInFile = storeInFile;
            config[0].OpenFileAfterCreation = openFile;
            DalritiaFramework.AppStorage.SetValue(BasicFormatterConfig.StorageKey, config);
        }

        /// <summary>
        /// The main window's Export with the wizard answered by the given steps; the exception
        /// handler's reports are collected instead of shown.
        /// </summary>
        static List<Exception> Export(Action<Control> fillWizard, params Action<Form>[] more)
        {
            var reported = new List<Exception>();
            // Marking each report handled keeps the exception handler from showing it, while the
            // list keeps it for the test to check.
            HandlingExceptionHandler handling = (sender, e) => { reported.Add(e.Exception); e.Handled = true; };
            Shin.ExceptionHandler.HandlingException += handling;
            try
            {
                using (var form = new MainForm())
                {
                    form.Show();
                    ((KHandle)typeof(MainForm).GetField("khEntries", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).SetElement(Entries.ToList());
                    // The wizard is always the first window: its step runs the caller's fill and
                    // then presses OK, and the caller's further steps answer the following windows
                    // in order.
                    var steps = new List<Action<Form>> { wizard => { fillWizard(wizard); Dialogs.Press(wizard, DialogResult.OK); } };
                    steps.AddRange(more);
                    // No window opens beyond those answered, such as a save dialog for the clipboard.
                    Assert.Equal(steps.Count, Dialogs.Answer(((Button)Dialogs.Find(form, "Export")).PerformClick, steps.ToArray()).Count);
                }
            }
            finally
            {
                // Unhooked in finally, so a failing export leaves no handler attached for the next
                // test.
                Shin.ExceptionHandler.HandlingException -= handling;
            }
            return reported;
        }

        static Action<Control> Type(string format)
        {
            return wizard => Dialogs.Find(wizard, "Format").Text = format;
        }

        [Fact]
        public void Export_to_the_clipboard_writes_one_line_per_entry()
        {
            Configure(false, false);
            // The format is verbatim, so \n is two characters that the formatter turns into a
            // newline. Text before {begin} ("Log" and a newline) appears once, the part between
            // {begin} and {end} once per entry, and the text after {end} once; {{ and }} give
            // literal braces around {date}.
            Assert.Empty(Export(Type(@"Log\n{begin}{rev}\t{author}: {msg} [{msg-dev}] {{{date}}}\n{end}end")));
            // Each repeated part ends in its own newline, so "end" starts a line after the second
            // entry.
            Assert.Equal("Log" + Environment.NewLine + "7\talice: first [checked] {" + Entries[0].Date + "}" + Environment.NewLine + "8\tbob: second [] {" + Entries[1].Date + "}" + Environment.NewLine + "end", Clipboard.GetText());
        }

        [Fact]
        public void A_template_fills_the_format_and_the_export_produces_it()
        {
            Configure(false, false);
            // Choosing template 3 replaces the format; the XML parse below shows the output is a
            // document whose log elements carry each entry's revision.
            Assert.Empty(Export(wizard => ((ComboBox)Dialogs.Find(wizard, "cbTemplate")).SelectedIndex = 3));
            var xml = System.Xml.Linq.XDocument.Parse(Clipboard.GetText());
            Assert.Equal(new[] { "7", "8" }, xml.Root.Elements("log").Select(log => log.Element("revision").Value));
        }

        [Fact]
        public void Export_to_a_file_asks_for_its_name_and_writes_it()
        {
            Configure(true, false);
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            // With StoreInFile on, a save dialog follows the wizard; its answer types the path
            // into the editable combo box (the one not in DropDownList style) and clicks Save.
            Assert.Empty(Export(Type(@"{begin}{rev}|{end}"), save =>
            {
                save.Controls.OfType<ComboBox>().First(box => box.DropDownStyle != ComboBoxStyle.DropDownList).Text = file;
                save.Controls.OfType<Button>().First(button => button.Text == "Save").PerformClick();
            }));
            // The format has only the repeated part, so each entry gives its revision and a bar:
            // 7|8|.
            Assert.Equal("7|8|", File.ReadAllText(file));
        }

        [Theory]
        [InlineData("{rev} {author}")]
        [InlineData("{begin}{rev {author}{end}")]
        public void A_format_without_begin_and_end_or_with_a_stray_brace_is_reported(string format)
        {
            Configure(false, false);
            Assert.Equal("Could not compute output - check format.", Assert.Single(Export(Type(format))).Message);
        }

        [Fact]
        public void The_last_accepted_format_is_what_the_wizard_shows_next_time()
        {
            Configure(false, false);
            // The export's result is not checked here, only what the wizard shows afterwards.
            Export(Type(@"{begin}{msg}{end}"));
            // WizardFrame is hosted in a plain form, apart from MainForm, to read the Format text
            // it starts with.
            using (var form = new Form { Controls = { Formatter.WizardFrame } })
            {
                form.Show();
                Assert.Equal(@"{begin}{msg}{end}", Dialogs.Find(form, "Format").Text);
            }
        }

        [Fact]
        public void Patterns_are_added_edited_and_deleted_on_the_settings_page_and_offered_by_the_wizard()
        {
            Configure(true, false);
            using (var main = new MainForm())
            {
                main.Show();
                Func<Form, ToolStrip> tools = dialog => (ToolStrip)Dialogs.Find(dialog, "toolStrip1");
                Func<Form, DataGridView> grid = dialog => (DataGridView)Dialogs.Find(dialog, "gridPatterns");
                Func<string, string, DialogResult, Action<Form>> fill = (name, pattern, result) => dialog =>
                {
                    Dialogs.Find(dialog, "PatternName").Text = name;
                    Dialogs.Find(dialog, "Pattern").Text = pattern;
                    Dialogs.Press(dialog, result);
                };
                // The answers pair with windows in the order the clicks open them: the settings
                // dialog; the edit windows of the first add (OK) and the second (Cancel); the edit
                // window of row 1, cancelled and then renamed; and the delete question for row 0,
                // answered Yes.
                var shown = Dialogs.Answer(((Button)Dialogs.Find(main, "Settings")).PerformClick,
                    settings =>
                    {
                        tools(settings).Items["addButton"].PerformClick();
                        tools(settings).Items["addButton"].PerformClick();
                        grid(settings).CurrentCell = grid(settings).Rows[1].Cells[0];
                        tools(settings).Items["editButton"].PerformClick();
                        tools(settings).Items["editButton"].PerformClick();
                        grid(settings).CurrentCell = grid(settings).Rows[0].Cells[0];
                        tools(settings).Items["delButton"].PerformClick();
                        ((RadioButton)Dialogs.Find(settings, "Clipboard")).PerformClick();
                        // OK saves the Clipboard choice, which the StoreInFile check below reads
                        // as false.
                        Dialogs.Press(settings, DialogResult.OK);
                    },
                    fill("Added", "{rev}", DialogResult.OK),
                    fill("Cancelled", "{msg}", DialogResult.Cancel),
                    fill("Renamed", "{begin}{author}{end}", DialogResult.Cancel),
                    fill("Renamed", "{begin}{author}{end}", DialogResult.OK),
                    question => Dialogs.Press(question, DialogResult.Yes));
                Assert.Equal("Are you sure you want to delete selected format pattern?", shown.Last());
            }
            // Read through a new AppStorage, so these values were stored, not only held by the
            // open window.
            var stored = new AppStorage().GetValue(BasicFormatterConfig.StorageKey, BasicFormatterConfig.Default)[0];
            // Only the renamed pattern is left: the cancelled add added nothing, and the delete
            // removed row 0.
            Assert.Equal(new[] { "Renamed:{begin}{author}{end}" }, stored.Patterns.Select(pattern => pattern.Name + ":" + pattern.Pattern));
            Assert.False(stored.StoreInFile);
            // Template index 4 now gives the stored renamed pattern, whose {author} per entry
            // yields the two authors joined with no separator.
            Assert.Empty(Export(wizard => ((ComboBox)Dialogs.Find(wizard, "cbTemplate")).SelectedIndex = 4));
            Assert.Equal("alicebob", Clipboard.GetText());
        }
    }
}
