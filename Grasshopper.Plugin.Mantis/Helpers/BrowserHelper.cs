using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dalritia.Core.Factory.Tasks;
using Grasshopper.Plugin.Mantis.Common;
using System.Threading;

namespace Grasshopper.Plugin.Mantis.Helpers
{
	using Plugin = Grasshopper.Mantis.MantisExporter;

	/// <summary>
	/// Static helpers that drive Plugin.VirtualBrowser on the UI thread, waiting after each step
	/// until the page has loaded.
	/// </summary>
	public class BrowserHelper
	{
		/// <summary>
		/// Poll interval in milliseconds: PostWait gives up after 50 × 100 = 5 s,
		/// WaitForCompleteState after 500 × 100 = 50 s.
		/// </summary>
		const int Wait = 100;
    	public static void CheckSession(IProgressTask task)
        {
            task.ReportProgress("Checking session...");
			// A session counts as started only while the browser is on my_view_page.php; any other
			// page throws.
			if (Plugin.VirtualBrowserLastSegment!="my_view_page.php")
				throw new ApplicationException("Cannot continue - session was not started properly.");
        }

		public static void PostWait()
		{
			// Loops while the state is still Complete, so it waits for the next load to begin
			// after a submit or change. On timeout it returns silently.
			for (int t=0;Plugin.VirtualBrowser.ReadyState == WebBrowserReadyState.Complete && t < 50; t++) {
				// The browser runs on this thread, so without pumping messages the ready state
				// would never change.
				Application.DoEvents();						
				System.Threading.Thread.Sleep(Wait);
			}
		}
		public static void WaitForCompleteState()
		{
			// Returns silently on timeout, so callers must check the resulting page themselves.
			for (int t=0;Plugin.VirtualBrowser.ReadyState != WebBrowserReadyState.Complete && t < 500; t++) {
				Application.DoEvents();										
				System.Threading.Thread.Sleep(Wait);				
			}
		}
		
		public static void LogIn(IProgressTask task)
		{			
			task.ReportProgress("Logging in...");
			// Already on my_view_page.php means already logged in, so nothing is done.
			if (Plugin.VirtualBrowserLastSegment!="my_view_page.php")
			{
	            try {
				
					// start session by fetching view, in fact required for login form name and login selectors
					// must wait after every action because web browser does not allow to change page too fast after form submission
					// which will according to docs reinitialize page and document object
					Plugin.VirtualBrowser.Navigate(Plugin.Url+"login_page.php"); 
					WaitForCompleteState();
					
					// log in
					var doc = Plugin.VirtualBrowser.Document;
					// With no document the form is not filled, and the page check after navigation
					// reports the failure.
					if (doc!=null)
					{					
						
						var user = doc.GetElementById("username");
						if (user==null)
							throw new ApplicationException("Could not log in - please check url and credentials.");
						user.SetAttribute("value",Plugin.User);
						
						var password = doc.GetElementById("password");
						if (password==null)
							throw new ApplicationException("Could not log in - please check url and credentials.");
						password.SetAttribute("value",Plugin.Password);
						
						var loginForm = doc.GetElementById("login_form");
						if (loginForm==null)
							throw new ApplicationException("Could not log in - please check url and credentials.");					
						loginForm.InvokeMember("submit");				

					}			
					// The submit returns before loading starts. Waiting only for Complete could
					// pass at once on the old page.
					PostWait();
					WaitForCompleteState();
					
					// fetch my_view_page to check if login was successfull
					Plugin.VirtualBrowser.Navigate(Plugin.Url+"my_view_page.php"); 			
					WaitForCompleteState();
					
	            } catch(ApplicationException) {
	                throw;
	            } catch (Exception e) {
	                throw new ApplicationException("Could not log in - please check url and credentials.", e);
	            }

				// Login succeeded only if the final page is my_view_page.php.
				if (Plugin.VirtualBrowserLastSegment!="my_view_page.php") 
	                throw new ApplicationException("Could not log in - please check url and credentials.");
			}
		}

		public static void ChangeProject(IProgressTask task, string selectedIndex)
        {
	    	CheckSession(task);
            task.ReportProgress("Selecting project...");
			var doc = Plugin.VirtualBrowser.Document;
			if (doc != null)
			{
				var idSelectElement = doc.GetElementById("project_id");
				if (idSelectElement != null)
				{
					// set selected index
					idSelectElement.SetAttribute("SelectedIndex",selectedIndex);	
                    idSelectElement.RaiseEvent("onchange");
				}
			}
			PostWait();
			WaitForCompleteState();
        }

		public static IList<ComboItem> GetProjects(IProgressTask task)
        {
	    	CheckSession(task);
            task.ReportProgress("Resolving projects list...");			    

			var projects = new List<ComboItem>();
			
			if (Plugin.VirtualBrowser.Document!=null) {
				var idSelectElement = Plugin.VirtualBrowser.Document.GetElementById("project_id");
				// Numbering starts at 1 to match the 1-based index from
				// SelectProjectForm.GetProjectIndex. Option value "0" is skipped.
				int index=1;
				if (idSelectElement==null) // mantisbt-1.0.7 does not have combo box present on page if there is only one projects to work with or user has no access to any project at all
					projects.Add(new ComboItem("-1","<default>",0));
				else {	
					// collect items
					foreach (HtmlElement node in idSelectElement.Children) {
						if (node.GetAttribute("value")!="0") // no use in <all projects>
							projects.Add(new ComboItem(node.GetAttribute("value"),node.InnerText,index++));
					}
				}
			}
			
			if (projects.Count==0)  // not likely to happen unless mangled on server side
				throw new ApplicationException("Cannot continue - there are no projects defined.");					
				
			return projects;
        }

		public static IList<ComboItem> GetComboItems(IProgressTask task, string comboId)
        {
            task.ReportProgress(String.Format("Resolving '{0}' items...",comboId));			    

			var items = new List<ComboItem>();
			
			if (Plugin.VirtualBrowser.Document!=null) {
				var idSelectElement = Plugin.VirtualBrowser.Document.GetElementById(comboId);
				// Unlike GetProjects, numbering starts at 0, all options are kept and no session
				// is required. A missing element gives an empty list.
				int index=0;
				if (idSelectElement!=null) 
				{					
					// collect items
					foreach (HtmlElement node in idSelectElement.Children) {
						items.Add(new ComboItem(node.GetAttribute("value"),node.InnerText,index++));
					}
				}
			}
				
			return items;
        }
		
		public static void SetElementAttribute(IProgressTask task, string element, string attribute, string value,bool postWait)
        {
            task.ReportProgress(String.Format("Selecting '{0}' attribute...",element));						
			var doc = Plugin.VirtualBrowser.Document;
			if (doc != null)
			{
				var el = doc.GetElementById(element);
				if (el != null)
				{
					el.SetAttribute(attribute,value);
				}
				// Waits only when a document exists and the caller asks for it.
				if (postWait)
				{
					PostWait();
					WaitForCompleteState();
				}
			}
        }		
				
		public static void InvokeMember(IProgressTask task, string element, string member)
        {
            task.ReportProgress(String.Format("Invoking '{0}.{1}'...",element,member));						
			var doc = Plugin.VirtualBrowser.Document;
			if (doc != null)
			{
				var el = doc.GetElementById(element);
				if (el != null)
				{
					el.InvokeMember(member);
				}
			}		
			PostWait();		
			WaitForCompleteState();
        }		
		
		internal static void LogOut(IProgressTask task)
		{			
			task.ReportProgress("Logging out...");
			// Skipped when already on logout_page.php.
			if (Plugin.VirtualBrowserLastSegment!="logout_page.php")
			{
	            try {
				
					// must wait after every action because web browser does not allow to change page too fast after form submission
					// which will according to docs reinitialize page and document object
					Plugin.VirtualBrowser.Navigate(Plugin.Url+"logout_page.php"); 
					WaitForCompleteState();
					
					// fetch my_view_page to reset to last GUI landing page eventually
					Plugin.VirtualBrowser.Navigate(Plugin.Url+"my_view_page.php"); 			
					WaitForCompleteState();
					
	            } catch(ApplicationException) {
	                throw;
	            } catch (Exception e) {
	                throw new ApplicationException("Could not clearly log out.", e);
	            }				
			}
		}
	}
}
