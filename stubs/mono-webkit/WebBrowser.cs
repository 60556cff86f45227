// Stand-in browser engine for Mono's System.Windows.Forms.WebBrowser (not WebKit).
// Mono loads the assembly "mono-webkit" and creates Mono.WebKit.WebBrowser when MONO_BROWSER_ENGINE=webkit
// is set. This engine fetches pages over HTTP with cookies and redirects, keeps a DOM of each page
// (well-formed markup only), lets fields be set, and submits forms the way their markup says. It draws
// nothing and runs no JavaScript beyond a form's submit(). Members that nothing calls are not supported.
using System;
using System.IO;
using System.Net;
using System.Threading;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
	public class WebBrowser : Mono.WebBrowser.IWebBrowser, INavigation
	{
		readonly CookieContainer cookies = new CookieContainer();
		Document document;
		int loads;

		public event Mono.WebBrowser.LoadStartedEventHandler LoadStarted;
		public event Mono.WebBrowser.LoadCommitedEventHandler LoadCommited;
		public event Mono.WebBrowser.LoadFinishedEventHandler LoadFinished;

		bool Mono.WebBrowser.IWebBrowser.Load(IntPtr handle, int width, int height) { return true; }
		bool Mono.WebBrowser.IWebBrowser.Initialized { get { return true; } }
		IDocument Mono.WebBrowser.IWebBrowser.Document { get { return document; } }
		INavigation Mono.WebBrowser.IWebBrowser.Navigation { get { return this; } }

		void INavigation.Go(string url) { Start(url, null, false); }
		void INavigation.Go(string url, LoadFlags flags) { Start(url, null, false); }
		void INavigation.Reload() { Start(document == null ? "about:blank" : document.Url, null, true); }
		void INavigation.Reload(Mono.WebBrowser.ReloadOption option) { Start(document == null ? "about:blank" : document.Url, null, true); }
		void INavigation.Go(int index) { throw Unsupported(); }
		void INavigation.Go(int index, bool relative) { throw Unsupported(); }

		// The window's life cycle: nothing to draw or focus.
		void Mono.WebBrowser.IWebBrowser.Shutdown() { }
		void Mono.WebBrowser.IWebBrowser.FocusIn(Mono.WebBrowser.FocusOption focus) { }
		void Mono.WebBrowser.IWebBrowser.FocusOut() { }
		void Mono.WebBrowser.IWebBrowser.Activate() { }
		void Mono.WebBrowser.IWebBrowser.Deactivate() { }
		void Mono.WebBrowser.IWebBrowser.Resize(int width, int height) { }

		/// <summary>
		/// Loading starts at once (the control reads ReadyState Loading on return) and goes on in
		/// the background, so that callers on the UI thread and on a worker both see it finish; a
		/// newer load drops an older one. A reload is done before it returns, as the page it
		/// replaces is the one the caller reads next.
		/// </summary>
		internal void Start(string url, byte[] form, bool wait)
		{
			int load = Interlocked.Increment(ref loads);
			if (LoadStarted != null) LoadStarted(this, new Mono.WebBrowser.LoadStartedEventArgs(url, ""));
			if (wait)
				Fetch(load, url, form);
			else
				ThreadPool.QueueUserWorkItem(state => Fetch(load, url, form));
		}

		void Fetch(int load, string url, byte[] form)
		{
			string text = "";
			try {
				if (!url.StartsWith("about:")) text = Request(ref url, form);
			} catch (WebException) {
				// Nothing answered: an empty error page in place of the one asked for.
				url = "about:neterror";
			}
			var page = new Document(this, url, text);
			if (load != loads) return;
			document = page;
			if (LoadCommited != null) LoadCommited(this, new Mono.WebBrowser.LoadCommitedEventArgs(url));
			if (load == loads && LoadFinished != null) LoadFinished(this, new Mono.WebBrowser.LoadFinishedEventArgs(url));
		}

		/// <summary>
		/// GET, or POST of form data; redirects are followed (as GET) and every response's cookies kept.
		/// </summary>
		string Request(ref string url, byte[] form)
		{
			for (int hop = 0; ; hop++) {
				var request = (HttpWebRequest)WebRequest.Create(url);
				request.CookieContainer = cookies;
				request.AllowAutoRedirect = false;
				request.Proxy = null;
				if (form != null) {
					request.Method = "POST";
					request.ContentType = "application/x-www-form-urlencoded";
					using (var body = request.GetRequestStream())
						body.Write(form, 0, form.Length);
				}
				HttpWebResponse response;
				try {
					response = (HttpWebResponse)request.GetResponse();
				} catch (WebException e) when (e.Response != null) {
					response = (HttpWebResponse)e.Response;
				}
				using (response) {
					string location = response.Headers["Location"];
					if ((int)response.StatusCode / 100 == 3 && location != null && hop < 10) {
						url = new Uri(new Uri(url), location).ToString();
						form = null;
						continue;
					}
					using (var reader = new StreamReader(response.GetResponseStream()))
						return reader.ReadToEnd();
				}
			}
		}

		internal static NotSupportedException Unsupported()
		{
			return new NotSupportedException("The stand-in browser engine does not support this.");
		}

		#region Not supported

		event NodeEventHandler Mono.WebBrowser.IWebBrowser.KeyDown { add { } remove { } }
		event NodeEventHandler Mono.WebBrowser.IWebBrowser.KeyPress { add { } remove { } }
		event NodeEventHandler Mono.WebBrowser.IWebBrowser.KeyUp { add { } remove { } }
		event NodeEventHandler Mono.WebBrowser.IWebBrowser.MouseClick { add { } remove { } }
		event NodeEventHandler Mono.WebBrowser.IWebBrowser.MouseDoubleClick { add { } remove { } }
		event NodeEventHandler Mono.WebBrowser.IWebBrowser.MouseDown { add { } remove { } }
		event NodeEventHandler Mono.WebBrowser.IWebBrowser.MouseEnter { add { } remove { } }
		event NodeEventHandler Mono.WebBrowser.IWebBrowser.MouseLeave { add { } remove { } }
		event NodeEventHandler Mono.WebBrowser.IWebBrowser.MouseMove { add { } remove { } }
		event NodeEventHandler Mono.WebBrowser.IWebBrowser.MouseUp { add { } remove { } }
		event System.EventHandler Mono.WebBrowser.IWebBrowser.Focus { add { } remove { } }
		event Mono.WebBrowser.CreateNewWindowEventHandler Mono.WebBrowser.IWebBrowser.CreateNewWindow { add { } remove { } }
		event Mono.WebBrowser.AlertEventHandler Mono.WebBrowser.IWebBrowser.Alert { add { } remove { } }
		event Mono.WebBrowser.ProgressChangedEventHandler Mono.WebBrowser.IWebBrowser.ProgressChanged { add { } remove { } }
		event Mono.WebBrowser.StatusChangedEventHandler Mono.WebBrowser.IWebBrowser.StatusChanged { add { } remove { } }
		event Mono.WebBrowser.SecurityChangedEventHandler Mono.WebBrowser.IWebBrowser.SecurityChanged { add { } remove { } }
		event Mono.WebBrowser.ContextMenuEventHandler Mono.WebBrowser.IWebBrowser.ContextMenuShown { add { } remove { } }
		event Mono.WebBrowser.NavigationRequestedEventHandler Mono.WebBrowser.IWebBrowser.NavigationRequested { add { } remove { } }
		IWindow Mono.WebBrowser.IWebBrowser.Window { get { throw Unsupported(); } }
		bool Mono.WebBrowser.IWebBrowser.Offline { get { throw Unsupported(); } set { throw Unsupported(); } }
		void Mono.WebBrowser.IWebBrowser.Render(byte[] data) { throw Unsupported(); }
		void Mono.WebBrowser.IWebBrowser.Render(string html) { throw Unsupported(); }
		void Mono.WebBrowser.IWebBrowser.Render(string html, string uri, string contentType) { throw Unsupported(); }
		void Mono.WebBrowser.IWebBrowser.ExecuteScript(string script) { throw Unsupported(); }
		bool INavigation.CanGoBack { get { throw Unsupported(); } }
		bool INavigation.CanGoForward { get { throw Unsupported(); } }
		int INavigation.HistoryCount { get { throw Unsupported(); } }
		bool INavigation.Back() { throw Unsupported(); }
		bool INavigation.Forward() { throw Unsupported(); }
		void INavigation.Home() { throw Unsupported(); }
		void INavigation.Stop() { throw Unsupported(); }

		#endregion
	}
}
