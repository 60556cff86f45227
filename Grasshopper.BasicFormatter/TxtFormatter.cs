/*
 * Exports log entries as text built from a user-editable format pattern, and puts the result
 * either in a file the user picks or on the clipboard. The wizard frame's Load handler fills the
 * editor from app storage, and its AcceptSettings handler writes the edited pattern back under the
 * same key. ProcessWizard reads that key, falling back to default_format. It turns placeholders
 * into composite-format indices and escape text into real characters, then repeats the part
 * between {begin} and {end} once for each entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Dalritia.Core;
using Dalritia.Core.Services;
using Dalritia.Framework;
using Dalritia.Framework.Services;
using Grasshopper.Core;
using Grasshopper.Core.Exporters;
using Grasshopper.Plugin.BasicFormatter.Forms;
using Grasshopper.Plugin.BasicFormatter.Settings;
using System.Windows.Forms;
using System.Text;
using System.Diagnostics;
using System.Reflection;



namespace Grasshopper.BasicFormatter {

	public class TxtFormatter : ISvnExporter, IHopperService, ICoreService {

		#region Properties
		
		public IList<ISvnExporterSingleAction> SingleActions { get; private set; }

		public static AppStorageKey DefaultFormatStorageKey
		{
			get {
				return new AppStorageKey("7cf119b1-fa9f-434c-a5ac-b111209d9da9");
			}
		}

		private const string default_format = "{begin}{rev}\\t{date}\\t{author}\\t{msg}\\n\n\\t{msg-dev}{end}\\n";

		#endregion


		#region CTOR & DTOR

		public TxtFormatter()	{
			SingleActions = new List<ISvnExporterSingleAction>();
		}

		#endregion


		#region ISvnExporter


		void ISvnExporter.ProcessWizard(IEnumerable<LogEntry> entries) {

			StringBuilder output = new StringBuilder();
			SaveFileDialog sfd = new SaveFileDialog();

			try {

				// Placeholders become indices 0 to 4, so any literal brace in a pattern must be
				// doubled. A doubled backslash before n or t is shielded so it does not turn into
				// a newline or tab, and it is restored afterwards. For example, {rev}\t{msg}
				// becomes {3}, a tab character, then {2}.
				string format = KeyController.ServiceProvider.GetService<IAppStorage>().GetValue<string>(DefaultFormatStorageKey, default_format)
					.Replace("{author}", "{0}").Replace("{date}", "{1}").Replace("{msg}", "{2}").Replace("{rev}", "{3}")
					.Replace("{msg-dev}", "{4}")
					.Replace("\\\\n", "\\HACKn").Replace("\\n", Environment.NewLine).Replace("\\HACKn", "\\\\n")
					.Replace("\\\\t", "\\HACKt");
				
				// escaped \\t is shielded first, then \t is replaced by the tab char

				format = format.Replace("\\t", "\t").Replace("\\HACKt", "\\\\t");
				// With the default pattern, parts[0] is empty, parts[1] is the per-entry template
				// and parts[2] is the trailing newline. If either marker is missing, the array
				// holds fewer than three parts and the indexing below throws.
				string[] parts = format.Split(new string[] { "{begin}", "{end}" }, StringSplitOptions.None);
				output.Append(parts[0]);

				foreach(LogEntry entry in entries) {
					// The argument order must match the indices assigned above: author 0, date 1,
					// message 2, revision 3, developer comment 4.
					output.Append(string.Format(parts[1], entry.Author, entry.Date, entry.Message, entry.Revision, entry.DevComment));
				}

				output.Append(parts[2]);

				var settings = DalritiaFramework.AppStorage.GetValue(BasicFormatterConfig.StorageKey, BasicFormatterConfig.Default)[0];

				// The save dialog opens only when file output is configured. If the user cancels
				// it, the output goes to the clipboard instead.
				if(settings.StoreInFile && sfd.ShowDialog() == DialogResult.OK) {
					TextWriter tw = new StreamWriter(sfd.FileName);
					tw.Write(output.ToString());
					tw.Close();
					if(settings.OpenFileAfterCreation) {
						Process p = new Process();
						p.StartInfo.FileName = sfd.FileName;
						p.Start();
					}
				} else {
					Clipboard.SetText(output.ToString());
				}

			}
			catch {
				// Any exception in the block, whether from the format or from file output, is
				// replaced by this one.
				throw new InvalidOperationException("Could not compute output - check format.");
			}

		}


		/// <summary>
		/// Each read builds a new frame and wires its events to this instance.
		/// </summary>
		WizardFrame ISvnExporter.WizardFrame {
			get {
				TxtFormatterFrame frame = new TxtFormatterFrame();

				frame.Load += new EventHandler(FrameLoad);
				frame.AcceptSettings += new EventHandler(FrameAcceptSettings);

				return frame;
			}
		}

		private void FrameAcceptSettings(object sender, EventArgs e) {
			// The raw editor text is stored untranslated, and ProcessWizard converts it when
			// exporting.
			KeyController.ServiceProvider.GetService<IAppStorage>().SetValue(DefaultFormatStorageKey, (sender as TxtFormatterFrame).Format.Text);
		}

		private void FrameLoad(object sender, EventArgs e) {
			(sender as TxtFormatterFrame).Format.Text = DalritiaFramework.AppStorage.GetValue<string>(DefaultFormatStorageKey, default_format);
		}
		#endregion


		#region IHopperService


		string IHopperService.Author {
			get {
				return Hopper.Author;
			}
		}

		string IHopperService.Name {
			get {
				return "Text Formatter";
			}
		}

		System.Version IHopperService.Version {
			get {
				return Assembly.GetExecutingAssembly().GetName().Version;
			}
		}

		string IHopperService.Description {
			get {
				return Hopper.GetAssemblyDescription(Assembly.GetExecutingAssembly());
			}
		}


		SettingsFrame ISvnExporter.Settings {
			get {
				return new PluginSettingsFrame();
			}
		}

		#endregion

	}
}
