/*
 * Logs in to Mantis through the shared hidden browser and returns a result code. Execute resets
 * the static state, hooks the static DocumentCompleted handler and opens the login page. It pumps
 * messages until the result leaves 1, then unhooks the handler.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Grasshopper.Mantis;

namespace Grasshopper.Mantis.Actions
{
	public class LoginAction : BrowserAction
	{
		/// <summary>
		/// The result and tries fields are static, so each Execute call starts them anew before
		/// it waits for the browser.
		/// </summary>
		static volatile int result = 1;
		static int tries = 0;

		public override int Execute(IDictionary args)
		{
			result = 1;
			tries = 0;
			MantisExporter.VirtualBrowser.DocumentCompleted += browser_DocumentCompleted;
			MantisExporter.VirtualBrowser.Navigate(MantisExporter.Url + "login_page.php");
			do { Application.DoEvents(); } while (result == 1);
			MantisExporter.VirtualBrowser.DocumentCompleted -= browser_DocumentCompleted;

			// 0 means my_view_page.php was reached, -1 an exception, -2 an unexpected page, and -3
			// the login page shown again after a submit.
			return result;
		}

		public static void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			try {
				MantisExporter.Log.AppendLine(MantisExporter.VirtualBrowser.Url.ToString());
				var doc = MantisExporter.VirtualBrowser.Document;
				if (doc == null)
					throw new InvalidOperationException("Check Mantis URL - it must target main website.");

				if (MantisExporter.VirtualBrowserLastSegment == "login_page.php")  {
					// tries counts submits, so a login page that loads after the first submit
					// yields -3.
					if (tries > 0)
						result = -3;
					doc.GetElementById("username").SetAttribute("value", MantisExporter.User);
					doc.GetElementById("password").SetAttribute("value", MantisExporter.Password);
					doc.GetElementById("login_form").InvokeMember("submit");
					tries++;
					return;
				}

				if (MantisExporter.VirtualBrowserLastSegment == "my_view_page.php") {
					result = 0;
					return;
				}
				result = -2;

			} catch (Exception) {
				result = -1;
			}
		}

	}

}
