/*
 * Static access point to the core services. Initialize creates a new service provider and
 * registers the logger, dialog, exception handler and factory services in it. The DialogUI,
 * ExceptionHandler, Factory and Logger properties look their service up again on every read.
 * RegisterPluginsServices rescans the plugin folder on each call and registers newly created
 * instances of the plugin service classes.
 */
using Dalritia.Core.Factory;
using Dalritia.Core.Providers;
using Dalritia.Core.Services;
using Dalritia.Core.Services.Implementation;

namespace Dalritia.Core
{
    public class Shin
    {
        public static IDialogUI DialogUI
        {
            get { return ServiceProvider.GetService<IDialogUI>(); }
        }

        public static IExceptionHandler ExceptionHandler
        {
            get { return ServiceProvider.GetService<IExceptionHandler>(); }
        }

        public static IFactoryService Factory
        {
            get { return ServiceProvider.GetService<IFactoryService>(); }
        }

        public static ILogger Logger
        {
            get { return ServiceProvider.GetService<ILogger>(); }
        }

        /// <summary>
        /// Returns null when the stored main form is not a DalritiaForm, and CoreProgressHandler
        /// then centers itself on the screen.
        /// </summary>
        public static Forms.DalritiaForm MainForm { get { return KeyController.MainForm as Forms.DalritiaForm; } set { KeyController.MainForm = value; } }

        public static CoreServiceProvider ServiceProvider { get { return KeyController.ServiceProvider; } private set { KeyController.ServiceProvider = value; } }

        public static void Initialize()
        {
            ServiceProvider = new CoreServiceProvider();
            ServiceProvider.RegisterService(new CoreLogger());
            ServiceProvider.RegisterService(new ServicesImplementation.CoreDialogUI());
            ServiceProvider.RegisterService(new CoreExceptionHandler());
            ServiceProvider.RegisterService(new FactoryService());
        }

        public static void RegisterPluginsServices()
        {
            var plugins = new CorePluginProvider();
            foreach (var service in plugins.GetServices())
            {
                ServiceProvider.RegisterService(service);
            }
        }
    }
}
