/*
 * Turns an HTML form in the hidden browser into a two-column Windows Forms panel. BuildAutoForm
 * finds the form by id and walks its TABLE children, their TBODY children and their TR rows. Each
 * qualifying row adds a label and an input control on a new panel row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalritia.Core.Services;
using System.Windows.Forms;

namespace Grasshopper.Mantis
{
	public class WebFormConverter
	{
		public static TableLayoutPanel BuildAutoForm(IProgressNotifier notifier, string form)
		{
			TableLayoutPanel panel = new TableLayoutPanel();
			panel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			panel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			panel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

			HtmlDocument doc = MantisExporter.VirtualBrowser.Document;
			HtmlElement form_elem = doc.GetElementById(form);

			// If no element has the given id, GetElementById returns null and reading Children
			// throws.
			ProcessTables(notifier, panel, form_elem.Children.Cast<HtmlElement>().Where(c => c.TagName == "TABLE" && c.GetAttribute("type") != "hidden"));
			return panel;
		}
		private static void ProcessTables(IProgressNotifier notifier, TableLayoutPanel panel, IEnumerable<HtmlElement> tables)
		{
			// Rows are read both inside TBODY elements and directly under the table.
			foreach (var rows in tables.Select(c => c.Children.Cast<HtmlElement>())){
				ProcessTBodies(notifier, panel, rows.Where(c => c.TagName == "TBODY"));
				ProcessRows(notifier, panel, rows.Where(c => c.TagName == "TR"));
			}
		}
		private static void ProcessTBodies(IProgressNotifier notifier, TableLayoutPanel panel, IEnumerable<HtmlElement> tbodies)
		{
			foreach (var rows in tbodies.Select(c => c.Children.Cast<HtmlElement>())) {
				ProcessRows(notifier, panel, rows.Where(c => c.TagName == "TR"));
			}
		}
		private static void ProcessRows(IProgressNotifier notifier, TableLayoutPanel panel, IEnumerable<HtmlElement> trs)
		{
			foreach (var tr in trs) {
				Control ctrl;
				// A row counts only if it has exactly two cells and the second cell holds an
				// element. Example: cells "Summary" and an INPUT named summary put a Label in
				// column 0 and a TextBox in column 1, then RowCount rises by one.
				if (tr.Children.Count == 2 && tr.Children[1].All.Count > 0 && TryToGetControlFromElement(notifier, tr.Children[1].All[0], out ctrl)) {
					Label lbl = new Label() {
						Text = tr.Children[0].OuterText,
						AutoSize = true
					};
					panel.Controls.Add(lbl, 0, panel.RowCount);
					panel.Controls.Add(ctrl, 1, panel.RowCount);
					panel.RowCount++;
				}
			}
		}
		private static bool TryToGetControlFromElement(IProgressNotifier notifier, HtmlElement element, out Control control)
		{
			string[] ignores = { "report_stay", "submit" };
			control = null;

			// Hidden elements, unnamed ones, and the names report_stay and submit give no control.
			if (element.GetAttribute("type") != "hidden" && !string.IsNullOrEmpty(element.Name) && ignores.Where(c => c == element.Name).Count() == 0) {
				if (element.TagName == "SELECT")
					control = new ComboBox() {
						DataSource = Grasshopper.Mantis.SingleActions.BrowserHelper.GetComboItems(notifier, element.Name),
						DisplayMember = "Name",
						ValueMember = "Index",
						DropDownStyle = ComboBoxStyle.DropDownList
					};
				if (element.TagName == "INPUT")
					control = new TextBox();
				if (element.TagName == "TEXTAREA")
					control = new RichTextBox();
			}
			if (control != null) {
				// The element name is kept in Tag so that entered values can be written back to
				// the page.
				control.Tag = element.Name;
				control.Dock = DockStyle.Fill;
			}
			return control != null;
		}
	}
}
