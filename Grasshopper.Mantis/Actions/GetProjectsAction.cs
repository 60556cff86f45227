/*
 * Loads the Mantis main page in the shared virtual browser and collects the options of its project
 * selector into a list that the caller gets through args["Projects"]. Execute subscribes to
 * DocumentCompleted, navigates, and then pumps messages until the handler sets a result: 0 when
 * the main page loaded, -2 when another page loaded, and -1 on any exception. The list is placed
 * in args before navigation, so the caller sees the items the handler adds later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Grasshopper.Mantis.Actions
{
	public class GetProjectsAction : BrowserAction
	{
		/// <summary>
		/// Starts at 1, the "still waiting" value that the loop in Execute polls for.
		/// </summary>
		volatile int result = 1;
		int tries = 0;
		IList<ComboItem> projects = new List<ComboItem>();

		public override int Execute(IDictionary args)
		{
			args["Projects"] = projects;
			MantisExporter.VirtualBrowser.DocumentCompleted += browser_DocumentCompleted;			
			MantisExporter.VirtualBrowser.Navigate(MantisExporter.Url + "main_page.php");

			// Pumps messages until the DocumentCompleted handler changes result; the browser raises
			// that event on this thread.
			do
			{ Application.DoEvents(); } while (result == 1);
			MantisExporter.VirtualBrowser.DocumentCompleted -= browser_DocumentCompleted;
			return result;
		}

		void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			try
			{
				MantisExporter.Log.AppendLine(MantisExporter.VirtualBrowser.Url.ToString());
				HtmlDocument doc = MantisExporter.VirtualBrowser.Document;
				if (doc == null)
					throw new InvalidOperationException("Check Mantis URL - it must target main website.");

				if (MantisExporter.VirtualBrowserLastSegment == "main_page.php")
				{
					// resolve projects
					HtmlElement element = doc.GetElementById("project_id");
					int index = 1;
					if (element != null)
					{
						foreach (HtmlElement child in element.Children)
						{
							// Options with value "0" are skipped, and positions count from 1.
							if (child.GetAttribute("value") != "0")
								projects.Add(new ComboItem(child.GetAttribute("value"), child.InnerText, index++));
						}
					}

					result = 0;
					tries++;
				}
				else
				{
					result = -2;
				}
			}
			catch
			{
				result = -1;
			}
		}
	}
}
