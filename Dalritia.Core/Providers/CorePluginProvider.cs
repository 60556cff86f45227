using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dalritia.Core.Services;

namespace Dalritia.Core.Providers
{
    [Serializable]
    class CorePluginProvider
    {
        /// <summary>
        /// Loading happens in the constructor. Each new instance adds another AssemblyResolve
        /// handler.
        /// </summary>
        public CorePluginProvider()
        {
            Initialize();
        }

        public IDictionary<string, Assembly> Plugins { get; private set; }

        /// <summary>
        /// Returns new instances on every call, one per non-abstract plugin type implementing an
        /// interface named ICoreService (case-insensitive). Each type needs a public parameterless
        /// constructor.
        /// </summary>
        public HashSet<ICoreService> GetServices()
        {
            var collection = new HashSet<ICoreService>();
            foreach (var type in Plugins.Values
                .SelectMany(assembly => assembly.GetTypes())
                .Where(type => !type.IsInterface && !type.IsAbstract &&
                               type.GetInterface(typeof(ICoreService).Name, true) != null))
            {
                collection.Add((ICoreService)Activator.CreateInstance(type));
            }
            return collection;
        }

        public void Initialize()
        {
            Plugins = new SortedDictionary<string, Assembly>();
            // Matches only "<ProductName>.Plugin.*.dll" directly inside Plugins under the base
            // directory. Directory.GetFiles throws if that folder is missing.
            var files = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory + "Plugins", Application.ProductName + ".Plugin.*.dll", SearchOption.TopDirectoryOnly);
            foreach (string assemblyName in files)
            {
                // Keyed by full assembly name, which is what AssemblyResolve receives. A duplicate
                // full name makes Add throw.
                Plugins.Add(AssemblyName.GetAssemblyName(assemblyName).FullName, Assembly.LoadFile(assemblyName));
            }
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
        }

        /// <summary>
        /// LoadFile does not probe, so references between plugins are resolved here.
        /// </summary>
        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // HACK: Allow resource assemblies to be resolvable
            // Ado.Net: hack for serializing typed datasets
            if (args.Name.Contains(".resources, ") ||
                args.Name.Contains(".XmlSerializers,")) return null;
            // Returning null for resources, XmlSerializers and any other name that is no plugin lets
            // the runtime fall back to other resolvers or its own failure.
            if (!Plugins.ContainsKey(args.Name))
            {
                return null;
            }
            return Plugins[args.Name];
        }
    }
}
