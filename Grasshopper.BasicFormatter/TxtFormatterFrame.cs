/*
 * Hosts the format-pattern editor for the text exporter. Its combo box offers the designer's blank
 * entry, three built-in templates, and then the stored patterns appended in the constructor.
 * Choosing an entry replaces the editor text with that pattern.
 */
using System;
using Grasshopper.Core.Exporters;
using Dalritia.Framework;
using Grasshopper.Plugin.BasicFormatter.Common;
using Grasshopper.Plugin.BasicFormatter.Settings;

namespace Grasshopper.BasicFormatter {
	public partial class TxtFormatterFrame : WizardFrame {

		public TxtFormatterFrame() {
			InitializeComponent();
			// The stored patterns come after the designer's four items, so their indices start at
			// 4.
			cbTemplate.Items.AddRange(DalritiaFramework.AppStorage.GetValue(BasicFormatterConfig.StorageKey, BasicFormatterConfig.Default)[0].Patterns.ToArray());
		}
		
		/// <summary>
		/// Index 0 is the empty entry and leaves the user's pattern unchanged; the stored format
		/// patterns follow the built-in templates.
		/// </summary>
		private void cbTemplate_SelectedIndexChanged(object sender, EventArgs e) {
			// Indices 1 to 3 are the built-in HTML, RTF and XML templates.
			switch(cbTemplate.SelectedIndex) {
				case 1:
					Format.Text = ApplyHtmlFormat();
					break;
				case 2:
					Format.Text = ApplyRtfFormat();
					break;
				case 3:
					Format.Text = ApplyXmlFormat();
					break;
				default:
					// The empty entry at index 0 is not a FormatPattern, so it leaves the text
					// unchanged.
					if (cbTemplate.SelectedItem is FormatPattern)
						Format.Text = ((FormatPattern)cbTemplate.SelectedItem).Pattern;
					break;
			}
		}

		private string ApplyXmlFormat()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();

			// These are verbatim strings, so \n and \t stay as escape text for the exporter to
			// convert. AppendLine also adds a real line break after each line.
			builder.AppendLine(@"<?xml version=""1.0""?>\n");
			builder.AppendLine(@"<logs>\n");
			builder.AppendLine(@"{begin}\t<log>\n");
			builder.AppendLine(@"\t\t<revision>{rev}</revision>\n");
			builder.AppendLine(@"\t\t<date>{date}</date>\n");
			builder.AppendLine(@"\t\t<author>{author}</author>\n");
			builder.AppendLine(@"\t\t<message>{msg}</message>\n");
			builder.AppendLine(@"\t\t<comment>{msg-dev}</comment>\n");
			builder.AppendLine(@"\t</log>\n{end}");
			builder.AppendLine(@"</logs>\n");

			return builder.ToString();
		}

		private string ApplyRtfFormat()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();

			// The doubled braces become single braces after string.Format in the exporter, which
			// yields the RTF group delimiters.
			builder.AppendLine(@"{{\rtf\n");
			builder.AppendLine(@"{begin}{{\b{rev} {date} {author}}} {msg} {msg-dev}\par\n{end}");
			builder.AppendLine(@"}}\n");

			return builder.ToString();
		}

		private string ApplyHtmlFormat()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();

			builder.AppendLine(@"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.01//EN"" ""http://www.w3.org/TR/html4/strict.dtd"">\n");
			builder.AppendLine(@"<html>\n");
			builder.AppendLine(@"<body>\n");
			builder.AppendLine(@"{begin}{rev} {date} {author} {msg} {msg-dev}<br />{end}");
			builder.AppendLine(@"</body>\n");
			builder.AppendLine(@"</html>\n");

			return builder.ToString();
		}
	}
}
