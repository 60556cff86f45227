/*
 * A background progress task that discards the browser cache and then logs in, ending any open
 * session first.
 */
using System.Windows.Forms;
using Dalritia.Core.Factory.Tasks;
using Grasshopper.Plugin.Mantis.Common;

namespace Grasshopper.Plugin.Mantis.Helpers
{
	using Plugin = Grasshopper.Mantis.MantisExporter;

	public class CheckCredentials : AsyncProgressTask
	{		
		public override object DoWork()
		{
			ReportProgress("Discarding cache...");
			Plugin.VirtualBrowser.Refresh(WebBrowserRefreshOption.Completely);
			
			ReportProgress("Checking given credentials...");
			if (Plugin.VirtualBrowserLastSegment!="my_view_page.php")
				BrowserHelper.LogIn(this);
			else
			{
				// LogIn does nothing while the browser is on my_view_page.php, so logging out
				// first makes it check the credentials again.
				BrowserHelper.LogOut(this);
				BrowserHelper.LogIn(this);
			}
			return null;
		}
	}
}
