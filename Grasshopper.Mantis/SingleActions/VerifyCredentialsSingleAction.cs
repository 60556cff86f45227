/*
 * Menu action, captioned "Report issue", that files a Mantis bug. Process starts a progress
 * notifier whose DoWork drives the shared hidden browser. DoWork logs in, lets the user pick a
 * project and opens the bug report page. It turns that page's form into a dialog and, on OK,
 * writes the values back to the page and submits it.
 */
using System.Linq;
using Grasshopper.Core;
using Grasshopper.Core.Exporters;
using System.Drawing;
using System.Collections.Specialized;
using Dalritia.Core;
using System.Windows.Forms;
using System.ComponentModel;
using Dalritia.Core.Services;

namespace Grasshopper.Mantis.SingleActions
{
	public class VerifyCredentialsSingleAction : ISvnExporterSingleAction
	{
		public VerifyCredentialsSingleAction()
		{
			Caption = "Report issue";
		}
		public string Caption
		{
			get;
			set;
		}

		public Image Image
		{
			get { return Properties.Resources.knotes; }
		}

		public void Process(LogEntry entry)
		{
			var notifier = KeyController.ServiceProvider.GetService<IProgressProvider>().NewInstance;
			notifier.DoWork += DoWork;
			notifier.Run(new HybridDictionary(){{"LogEntry", entry}});
		}

		private void DoWork(object sender, DoWorkEventArgs e)
		{
			var notifier = (IProgressNotifier)sender;
			notifier.ReportProgress(0, "Discarding cache...");
			// Refreshing completely drops cached pages before the login starts.
			MantisExporter.VirtualBrowser.Refresh(WebBrowserRefreshOption.Completely);

			BrowserHelper.LogIn(notifier);

			notifier.ReportProgress(0, "Switching projects...");
			var projects = BrowserHelper.GetProjects(notifier);
			// The user is asked to choose only when there is more than one project; with one or
			// none, the current project is kept. A cancelled choice (0) reports nothing.
			if(projects.Count > 1)
			{
				var project = SelectProjectForm.GetProjectIndex(projects);
				if (project == 0)
					return;
				BrowserHelper.ChangeProject(notifier, project.ToString());
			}

			MantisExporter.VirtualBrowser.Navigate(MantisExporter.Url + "bug_report_page.php");
		
			// The report page must be fully loaded before its form is read.
			BrowserHelper.WaitForCompleteState();

			var form = WebFormConverter.BuildAutoForm(notifier, "report_bug_form");
			notifier.ReportProgress(0, "Resolving user data...");

			//take data from form
			if (new EditEntryForm().ShowDialog(form) == DialogResult.OK) {
				// Each control's Tag holds the name of the page element it was built from, so
				// values go back to the matching element. Untagged controls such as labels are
				// skipped.
				foreach (var text in form.Controls.OfType<TextBox>().Where(c => c.Tag != null))
					BrowserHelper.SetElementAttribute(notifier, (string)text.Tag, "Value", text.Text, false);

				foreach (var text in form.Controls.OfType<RichTextBox>().Where(c => c.Tag != null))
					BrowserHelper.SetElementAttribute(notifier, (string)text.Tag, "Value", text.Text, false);

				foreach (var combo in form.Controls.OfType<ComboBox>().Where(c => c.Tag != null))
					BrowserHelper.SetElementAttribute(notifier, (string)combo.Tag, "SelectedIndex", combo.SelectedIndex.ToString(), false);

				BrowserHelper.InvokeMember(notifier, "report_bug_form", "submit");
			}
			// Returns to the start page whether the dialog was confirmed or not.
			MantisExporter.VirtualBrowser.Navigate(MantisExporter.Url + "my_view_page.php");
			
		}
	}
}
