/*
 * Static helpers that drive the shared MantisExporter.VirtualBrowser through Mantis pages: logging
 * in and out, checking the session, switching projects, reading select options and setting form
 * fields. Each step reports progress and acts on the current Document, finding elements by id. It
 * then polls with Application.DoEvents and Sleep until loading settles. Page state is judged by
 * VirtualBrowserLastSegment, where my_view_page.php counts as a live session. Failures meant for
 * the user surface as ApplicationException.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Dalritia.Core;
using Dalritia.Core.Services;

namespace Grasshopper.Mantis.SingleActions
{
	public class BrowserHelper
	{
		/// <summary>
		/// Milliseconds slept between polls.
		/// </summary>
		static int _Wait = 100;

		public static void CheckSession(IProgressNotifier notifier)
		{
			notifier.ReportProgress(0, "Checking session...");
			if (MantisExporter.VirtualBrowserLastSegment != "my_view_page.php")
				throw new ApplicationException("Cannot continue - session was not started properly.");
		}

		/// <summary>
		/// Waits while the page still reports Complete, for at most 50 polls of 100 ms (5 s), so
		/// that a submitted form has time to start loading before WaitForCompleteState is called.
		/// </summary>
		public static void PostWait()
		{
			for (int i = 0; MantisExporter.VirtualBrowser.ReadyState == WebBrowserReadyState.Complete && i < 50; i++)
			{
				Application.DoEvents();
				Thread.Sleep(_Wait);
			}
		}

		/// <summary>
		/// Polls up to 500 times at 100 ms (50 s). On timeout it returns without error, and callers
		/// then judge the result by the page segment.
		/// </summary>
		public static void WaitForCompleteState()
		{
			for (int i = 0; MantisExporter.VirtualBrowser.ReadyState != WebBrowserReadyState.Complete && i < 500; i++)
			{
				Application.DoEvents();
				Thread.Sleep(_Wait);
			}
		}

		public static void LogIn(IProgressNotifier notifier)
		{
			notifier.ReportProgress(0, "Logging in...");
			// Already on the home page means already logged in, so nothing is submitted.
			if (MantisExporter.VirtualBrowserLastSegment != "my_view_page.php")
			{
				try
				{
					MantisExporter.VirtualBrowser.Navigate(MantisExporter.Url + "login_page.php");
					WaitForCompleteState();
					HtmlDocument doc = MantisExporter.VirtualBrowser.Document;
					doc.GetElementById("username").SetAttribute("value", MantisExporter.User);
					doc.GetElementById("password").SetAttribute("value", MantisExporter.Password);
					doc.GetElementById("login_form").InvokeMember("submit");
					PostWait();
					WaitForCompleteState();
					MantisExporter.VirtualBrowser.Navigate(MantisExporter.Url + "my_view_page.php");
					WaitForCompleteState();
				}
				catch (ApplicationException)
				{
					// Rethrown unchanged; any other failure, such as a missing username field
					// giving a NullReferenceException, is wrapped with the login message.
					throw;
				}
				catch (Exception exc)
				{
					throw new ApplicationException("Could not log in - please check url and credentials.", exc);
				}

				// A rejected login leaves the browser off my_view_page.php, and this check turns
				// that into an error.
				if (MantisExporter.VirtualBrowserLastSegment != "my_view_page.php")
					throw new ApplicationException("Could not log in - please check url and credentials.");
			}
		}

		/// <summary>
		/// selectedIndex is the option position as a string. Setting it and raising onchange lets
		/// the page's own handler switch the project.
		/// </summary>
		public static void ChangeProject(IProgressNotifier notifier, string selectedIndex)
		{
			CheckSession(notifier);
			notifier.ReportProgress(0, "Selecting project...");

			// change project
			HtmlDocument doc = MantisExporter.VirtualBrowser.Document;
			doc.GetElementById("project_id").SetAttribute("SelectedIndex", selectedIndex);
			doc.GetElementById("project_id").RaiseEvent("onchange");
			PostWait();
			WaitForCompleteState();
		}

		public static IList<ComboItem> GetProjects(IProgressNotifier notifier)
		{
			CheckSession(notifier);
			notifier.ReportProgress(0, "Resolving projects list...");

			// resolve projects
			IList<ComboItem> projects = new List<ComboItem>();
			HtmlElement element = MantisExporter.VirtualBrowser.Document.GetElementById("project_id");
			// Positions start at 1, and options with value "0" are skipped, matching the index
			// that SelectProjectForm returns.
			int index = 1;
			if (element == null)
			{
				// With no selector the list holds one "<default>" entry, so the empty-list error
				// below can only occur when a selector exists with no options other than value
				// "0".
				projects.Add(new ComboItem("-1", "<default>", 0));
			}
			else
			{
				foreach (HtmlElement child in element.Children)
				if (child.GetAttribute("value") != "0")
					projects.Add(new ComboItem(child.GetAttribute("value"), child.InnerText, index++));
			}

			if (projects.Count == 0)
				throw new ApplicationException("Cannot continue - there are no projects defined.");

			return projects;
		}

		public static IList<ComboItem> GetComboItems(IProgressNotifier notifier, string comboId)
		{
			notifier.ReportProgress(0, string.Format("Resolving '{0}' items...", comboId));

			// resolve items
			IList<ComboItem> items = new List<ComboItem>();
			HtmlElement element = MantisExporter.VirtualBrowser.Document.GetElementById(comboId);
			// Counts from 0 without filtering, so each index equals the option's raw
			// SelectedIndex.
			int index = 0;
			foreach (HtmlElement child in element.Children)
				items.Add(new ComboItem(child.GetAttribute("value"), child.InnerText, index++));

			return items;
		}

		public static void SetElementAttribute(IProgressNotifier notifier, string element, string attribute, string value, bool postWait)
		{
			notifier.ReportProgress(0, string.Format("Selecting '{0}' attribute...", element));

			// change
			HtmlDocument doc = MantisExporter.VirtualBrowser.Document;
			doc.GetElementById(element).SetAttribute(attribute, value);
			// Passing false lets several fields be set in a row, leaving the wait to a later
			// submit.
			if (postWait)
			{
				PostWait();
				WaitForCompleteState();
			}
		}

		public static void InvokeMember(IProgressNotifier notifier, string element, string member)
		{
			notifier.ReportProgress(0, string.Format("Invoking '{0}.{1}'...", element, member));

			// change
			HtmlDocument doc = MantisExporter.VirtualBrowser.Document;
			doc.GetElementById(element).InvokeMember(member);
			PostWait();
			WaitForCompleteState();
		}

		internal static void LogOut(IProgressNotifier notifier)
		{
			notifier.ReportProgress(0, "Logging out...");
			// Skipped when the browser is already on the logout page. Otherwise it ends by loading
			// my_view_page.php.
			if (MantisExporter.VirtualBrowserLastSegment != "logout_page.php")
			{
				try
				{
					MantisExporter.VirtualBrowser.Navigate(MantisExporter.Url + "logout_page.php");
					WaitForCompleteState();
					MantisExporter.VirtualBrowser.Navigate(MantisExporter.Url + "my_view_page.php");
					WaitForCompleteState();
				}
				catch (ApplicationException)
				{
					throw;
				}
				catch (Exception exc)
				{
					throw new ApplicationException("Could not clearly log out.", exc);
				}
			}
		}
	}
}
