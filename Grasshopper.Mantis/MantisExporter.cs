using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Grasshopper.Core.Exporters;
using Grasshopper.Mantis.SingleActions;
using Dalritia.Core;
using Dalritia.Framework;
using Dalritia.Framework.Services;
using Grasshopper.Core;
using Dalritia.Core.Services;
using System.Text;
using Grasshopper.Plugin.Mantis.Settings;

namespace Grasshopper.Mantis
{
	public class MantisExporter : ISvnExporter, ISupportInitialize
	{
		#region ISvnExporter Members
		/// <summary>
		/// These fixed keys identify the stored settings. Changing one orphans the values already
		/// saved under the old key.
		/// </summary>
		public static AppStorageKey PasswordStorageKey { get { return new AppStorageKey("bbe25d20-031f-4055-afae-1f5cc6a3db58"); } }
		public static AppStorageKey UrlStorageKey { get { return new AppStorageKey("5bd42dd3-a89c-4267-b5d2-97bfd9c5831f"); } }
		public static AppStorageKey UserStorageKey { get { return new AppStorageKey("d8c04334-4bb2-469f-925c-d916c637a976"); } }
		
		/// <summary>
		/// The settings that the settings page keeps under MantisConfig.StorageKey.
		/// </summary>
		private static MantisConfig Config
		{
			get { return DalritiaFramework.AppStorage.GetValue(MantisConfig.StorageKey, MantisConfig.Default)[0]; }
			set { DalritiaFramework.AppStorage.SetValue(MantisConfig.StorageKey, new List<MantisConfig> { value }); }
		}

		public static string Url
		{
			get {
				string value = Config.Url;
				if (!value.EndsWith("/"))
					value += "/";
				return value;
			}
			set { var config = Config; config.Url = value; Config = config; }
		}
		public static string User
		{
			get { return Config.User; }
			set { var config = Config; config.User = value; Config = config; }
		}
		public static string Password
		{
			get { return Config.Password; }
			set { var config = Config; config.Password = value; Config = config; }
		}

		public static Exception Exception { get; private set; }
		public static StringBuilder Log { get; private set; }

		public void ProcessWizard(IEnumerable<LogEntry> entries)
		{
			throw new NotSupportedException();
		}

		public void Process(LogEntry entry)
		{
			throw new NotSupportedException();
		}
		/// <summary>
		/// Gets localized wizard frame. If no page is
		/// exported, should return null.
		/// </summary>
		public WizardFrame WizardFrame
		{
			get { return null; }
		}

		/// <summary>
		/// Gets localized settings frame. If no control
		/// contributes settings, should return null.
		/// </summary>
		public SettingsFrame Settings
		{
			get { return new Grasshopper.Plugin.Mantis.Forms.PluginSettingsFrame();}
		}

		#endregion

		#region IHopperService Members

		/// <summary>
		/// Gets the author of the service.
		/// </summary>
		public string Author
		{
			get { return Hopper.Author; }
		}

		/// <summary>
		/// Gets the localized description of the service. Tooltip text.
		/// </summary>
		public string Description
		{
			get { return Hopper.GetAssemblyDescription(Assembly.GetExecutingAssembly()); }
		}

		/// <summary>
		/// Gets the name of the service. Textual representation.
		/// </summary>
		public string Name
		{
			get { return "Mantis exporter"; }
		}

		/// <summary>
		/// Gets the version of the service.
		/// </summary>
		public Version Version
		{
			get { return Assembly.GetExecutingAssembly().GetName().Version; }
		}

		#endregion

		#region ISupportInitialize Members

		public static WebBrowser VirtualBrowser { get; private set; }
		/// <summary>
		/// Creates the shared log, the action list and the hidden browser. On failure the exception
		/// is kept in Exception and IsInitialized stays false, so the next service registration
		/// tries again, with one subscription and the browser of the failed try disposed.
		/// </summary>
		public void BeginInit()
		{
			try {
				Log = new StringBuilder();
				KeyController.ServiceProvider.RegisteredService -= ServiceProvider_RegisteredService;
				KeyController.ServiceProvider.RegisteredService += ServiceProvider_RegisteredService;
				
				SingleActions = new List<ISvnExporterSingleAction>(){
					new ReportIssueAction()
				};
				if (VirtualBrowser != null) VirtualBrowser.Dispose();
				VirtualBrowser = new WebBrowser();
				// The browser loads about:blank first so that Url and Document are set before any
				// action reads them.
				VirtualBrowser.Navigate(new Uri("about:blank", UriKind.Absolute));
				VirtualBrowser.DocumentCompleted += VirtualBrowser_DocumentCompleted;
				
				Exception = null;
				IsInitialized = true;
			}
			catch (Exception ex) {
				Exception = ex;
			}
		}

		public static string VirtualBrowserLastSegment { get { return VirtualBrowser.Url.Segments[VirtualBrowser.Url.Segments.Length - 1]; }}

		void VirtualBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			Log.AppendLine(VirtualBrowser.Url.AbsolutePath);
		}


		public void EndInit()
		{
		}

		public static bool IsInitialized { get; private set; }
		/// <summary>
		/// Initialization waits until a service is registered, which lets
		/// KeyController.ServiceProvider exist before BeginInit uses it.
		/// </summary>
		void ServiceProvider_RegisteredService(object sender, Dalritia.Core.Providers.RegisteredServiceEventArgs e)
		{
			if (!IsInitialized) {
				BeginInit();
				EndInit();
			}
		}

		#endregion

		/// <summary>
		/// List of immediate actions or null
		/// </summary>
		public IList<ISvnExporterSingleAction> SingleActions
		{
			get; private set;
		}
	}
}
