/*
 * Adds an app storage service to KeyController's startup and exposes it as a static property that
 * looks it up through the shared service provider. Initialize must run before the property can
 * find the service.
 */
using Dalritia.Core;
using Dalritia.Core.Services;
using Dalritia.Framework.Services;
using Dalritia.Framework.ServicesImplementation;


namespace Dalritia.Framework
{
	public class DalritiaFramework : KeyController
	{
		#region DalritiaFramework Members
		public static IAppStorage AppStorage{get{return KeyController.ServiceProvider.GetService<IAppStorage>();}}
		#endregion
		#region Initialize
		public static new void Initialize()
		{
			KeyController.Initialize();
			KeyController.ServiceProvider.RegisterService(new AppStorage());
		}


		#endregion
	}
}
