/*
 * Opens the Mantis main page in the shared hidden browser and waits until it has loaded. Execute
 * stores the project and category ids from args, hooks a DocumentCompleted handler, navigates and
 * pumps messages until the handler sets a code other than 1. The codes are 0 for main_page.php, -2
 * for another page and -1 on an exception.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Grasshopper.Mantis;

namespace Grasshopper.Mantis.Actions
{
	public class SelectProjectAction : BrowserAction
	{
		volatile int _result = 1;
		int _tries = 0;
		string _projectId;
		string _categoryId;

		public override int Execute(IDictionary args)
		{
			// With the standard dictionaries a missing key gives null here, and ToString then
			// throws before any navigation.
			this._projectId = args["ProjectId"].ToString();
			this._categoryId = args["CategoryId"].ToString();
			MantisExporter.VirtualBrowser.DocumentCompleted += browser_DocumentCompleted;
			MantisExporter.VirtualBrowser.Navigate(MantisExporter.Url + "main_page.php");
			do { Application.DoEvents(); } while (this._result == 1);
			MantisExporter.VirtualBrowser.DocumentCompleted -= browser_DocumentCompleted;

			return _result;
		}

		private void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			try {
				MantisExporter.Log.AppendLine(MantisExporter.VirtualBrowser.Url.ToString());
				var doc = MantisExporter.VirtualBrowser.Document;
				if (doc == null)
					throw new InvalidOperationException("Check Mantis URL - it must target main website.");

				if (MantisExporter.VirtualBrowserLastSegment == "main_page.php") {
					doc.GetElementById("project_id");
					this._result = 0;
					this._tries++;
					return;
				}
				this._result = -2;

			}
			catch (Exception) {
				this._result = -1;
			}
		}

	}

}
