/*
 * Logs out of Mantis through the shared hidden browser. Execute hooks a DocumentCompleted handler,
 * opens logout_page.php and pumps messages until the handler replaces the waiting value 1. The
 * handler sets 0 when the browser lands on login_page.php, -2 on any other page, and -1 when
 * handling throws.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Grasshopper.Mantis;

namespace Grasshopper.Mantis.Actions
{
	public class LogoutAction : BrowserAction
	{
		volatile int result = 1;

		public override int Execute(IDictionary args)
		{
			MantisExporter.VirtualBrowser.DocumentCompleted += browser_DocumentCompleted;
			MantisExporter.VirtualBrowser.Navigate(MantisExporter.Url + "logout_page.php");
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

				// Landing on the login page is taken as a completed logout.
				if (MantisExporter.VirtualBrowserLastSegment == "login_page.php") {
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
