using System;
using System.Reflection;
using Dalritia.Core;
using Dalritia.Framework;
using Grasshopper.Core.ServicesImplementation;

namespace Grasshopper.Core
{
	/// <summary>
	/// Starts Grasshopper's services: the framework with its app storage, the progress service and
	/// the plug-ins, all in the one provider that Shin and KeyController answer.
	/// </summary>
	public static class Hopper
	{
		public static String Author
		{
			get { return ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(typeof(Hopper).Assembly, typeof(AssemblyCompanyAttribute))).Company; }
		}

		/// <summary>
		/// The assembly's description attribute, or an empty string when it has none.
		/// </summary>
		public static String GetAssemblyDescription(Assembly assembly)
		{
			var attribute = (AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyDescriptionAttribute));
			return attribute == null ? String.Empty : attribute.Description;
		}

		public static void Initialize()
		{
			DalritiaFramework.Initialize();
			Shin.ServiceProvider.RegisterService(new HopperNotifier());
			Shin.RegisterPluginsServices();
		}
	}
}
