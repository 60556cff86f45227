/*
 * Logs in to Mantis through the shared hidden browser and returns a result code. Execute hooks a
 * DocumentCompleted handler, opens the login page and pumps messages until the handler replaces
 * the waiting value 1. It then unhooks the handler.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Grasshopper.Mantis;

namespace Grasshopper.Mantis.Actions
{
	public class InsertBugAction : BrowserAction
	{
		/// <summary>
		/// The waiting value is 1. The handler sets 0 on my_view_page.php, -1 on any exception, -2
		/// on another page, and -3 when the login page loads again after a submit.
		/// </summary>
		volatile int result = 1;
		int login = 0;

		public override int Execute(IDictionary args)
		{
			MantisExporter.VirtualBrowser.DocumentCompleted += browser_DocumentCompleted;
			MantisExporter.VirtualBrowser.Navigate(MantisExporter.Url + "login_page.php");
			// The wait pumps messages, so the handler also fires when Execute runs on the thread
			// that owns the browser.
			do { Application.DoEvents(); } while (this.result == 1);
			MantisExporter.VirtualBrowser.DocumentCompleted -= browser_DocumentCompleted;

			return result;
		}

		private void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			try {
				MantisExporter.Log.AppendLine(MantisExporter.VirtualBrowser.Url.ToString());
				var doc = MantisExporter.VirtualBrowser.Document;
				if (doc == null)
					throw new InvalidOperationException("Check Mantis URL - it must target main website.");

				if (MantisExporter.VirtualBrowserLastSegment == "login_page.php")  {
					// A second login page after a submit ends the wait with -3, but the form below
					// is still filled and submitted.
					if (this.login > 0)
						this.result = -3;
					doc.GetElementById("username").SetAttribute("value", MantisExporter.User);
					doc.GetElementById("password").SetAttribute("value", MantisExporter.Password);
					doc.GetElementById("login_form").InvokeMember("submit");
					this.login++;
					return;
				}

				if (MantisExporter.VirtualBrowserLastSegment == "my_view_page.php") {
					this.result = 0;
					return;
				}
				this.result = -2;

			}
			catch (Exception) {
				this.result = -1;
			}
		}
		
	}

}
