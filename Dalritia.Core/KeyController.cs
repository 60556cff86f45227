/*
 * Holds a static service registry and the main form, and exposes the dialog, factory, logger and
 * exception-handler services as properties that look them up on each read. Initialize must run
 * first to create the registry and register the core implementations. RegisterPluginsServices then
 * adds the plugin provider's services to that same registry.
 */
using Dalritia.Core.Services;
using Dalritia.Core.ServicesImplementation;
using Dalritia.Core.Providers;
using System.Windows.Forms;

namespace Dalritia.Core
{
    public class KeyController
    {

        // Core services provider instance
        public static CoreServiceProvider ServiceProvider { get; internal set; }

        // Current main form
        public static Form MainForm { get; set; }

        // Current dialog user interface provider instance
        public static IDialogUI DialogUI
        {
            get
            {
                // Looked up on every read rather than cached; ServiceProvider is null until
                // Initialize runs, so reading this earlier throws NullReferenceException.
                return ServiceProvider.GetService<IDialogUI>();
            }
        }

        // Current factory provider instance
        public static IFactoryService Factory
        {
            get
            {
                return ServiceProvider.GetService<IFactoryService>();
            }
        }

        // Current logging service provider instance
        public static ILogger Logger
        {
            get
            {
                return ServiceProvider.GetService<ILogger>();
            }
        }

        // Current exception handling service
        public static IExceptionHandler ExceptionHandler
        {
            get
            {
                return ServiceProvider.GetService<IExceptionHandler>();
            }
        }

        // Initialize core parts
        public static void Initialize()
        {
            // A new registry replaces the old reference, so calling Initialize again drops every
            // service registered before, plugin ones included.
            ServiceProvider = new CoreServiceProvider();
            ServiceProvider.RegisterService(new CoreLogger());
            ServiceProvider.RegisterService(new CoreDialogUI());
            ServiceProvider.RegisterService(new CoreExceptionHandler());
            ServiceProvider.RegisterService(new FactoryService());
        }

        // Register plugins services
        public static void RegisterPluginsServices()
        {
            // Initialize must have run, since ServiceProvider is dereferenced for each service
            // this provider returns.
            CorePluginProvider ccp = new CorePluginProvider();

            // Register all found core services
            foreach (ICoreService service in ccp.GetServices())
                ServiceProvider.RegisterService(service);
        }

    }
}
