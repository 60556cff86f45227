/*
 * Single action that reports a Mantis issue in the background through a progress notifier. DoWork
 * logs in, switches project when there is a choice, and opens the bug report page. It then shows a
 * form built from the page's report_bug_form, copies the entered values into the page fields, and
 * submits. Caption is set in the constructor, and Image is always null.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Core;
using Grasshopper.Core.Exporters;
using Dalritia.Core;
using Dalritia.Core.Services;

namespace Grasshopper.Mantis.SingleActions
{
	public class ReportIssueAction : ISvnExporterSingleAction
	{
		public ReportIssueAction()
		{
			this.Caption = "Report Mantis issue";
		}

		#region ISvnExporterSingleAction Members

		public string Caption { get; set; }

		public Image Image
		{
			get { return null; }
		}
		
		public void Process(LogEntry entry)
		{
			IProgressNotifier notifier = KeyController.ServiceProvider.GetService<IProgressProvider>().NewInstance;
			notifier.DoWork += DoWork;
			notifier.Run(new HybridDictionary{{"LogEntry", entry}});
		}

		#endregion

		private void DoWork(object sender, DoWorkEventArgs e)
		{
			IProgressNotifier notifier = (IProgressNotifier) sender;
			notifier.ReportProgress(0, "Discarding cache...");
			MantisExporter.VirtualBrowser.Refresh(WebBrowserRefreshOption.Completely);
			
			BrowserHelper.LogIn(notifier);
			
			notifier.ReportProgress(0, "Switching projects...");
			IList<ComboItem> projects = BrowserHelper.GetProjects(notifier);
			// GetProjects puts a single "<default>" entry when the page has no project selector,
			// so ChangeProject is called only when there is a real choice. A cancelled choice (0)
			// reports nothing and leaves the browser on the home page.
			if (projects.Count > 1)
			{
				int project = SelectProjectForm.GetProjectIndex(projects);
				if (project == 0)
					return;
				BrowserHelper.ChangeProject(notifier, project.ToString());
			}

			MantisExporter.VirtualBrowser.Navigate(MantisExporter.Url + "bug_report_page.php");
			BrowserHelper.WaitForCompleteState();
			TableLayoutPanel table = WebFormConverter.BuildAutoForm(notifier, "report_bug_form");

			notifier.ReportProgress(0, "Resolving user data...");
			if(new EditEntryForm().ShowDialog(table) == DialogResult.OK)
			{
				// Each control's Tag holds the id of the page field it mirrors; untagged controls
				// are skipped. Text goes into Value and combo choices into SelectedIndex. All use
				// postWait false, so only the final submit waits for loading.
				foreach (TextBox textBox in table.Controls.OfType<TextBox>().Where(c => c.Tag != null))
					BrowserHelper.SetElementAttribute(notifier, (string)textBox.Tag, "Value", textBox.Text, false);

				foreach (RichTextBox textBox in table.Controls.OfType<RichTextBox>().Where(c => c.Tag != null))
					BrowserHelper.SetElementAttribute(notifier, (string)textBox.Tag, "Value", textBox.Text, false);

				foreach (ComboBox comboBox in table.Controls.OfType<ComboBox>().Where(c => c.Tag != null))
					BrowserHelper.SetElementAttribute(notifier, (string)comboBox.Tag, "SelectedIndex", comboBox.SelectedIndex.ToString(), false);

				// submit
				BrowserHelper.InvokeMember(notifier, "report_bug_form", "submit");
			}

			// Runs whether the report was submitted or cancelled, returning the browser to the
			// home page that CheckSession and LogIn treat as a live session.
			MantisExporter.VirtualBrowser.Navigate(MantisExporter.Url + "my_view_page.php");
		}
	}
}
