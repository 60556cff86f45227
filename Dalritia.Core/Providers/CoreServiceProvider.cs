/*
 * Registry of service instances, looked up by interface name. Services live in a lazily created
 * set. A lookup scans that set for an instance whose runtime type implements an interface with the
 * requested simple name. A separate dictionary keeps services under an arbitrary tag; these are
 * not in the set and raise no event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Dalritia.Core.Services;
using Dalritia.Core.Services.Implementation;

namespace Dalritia.Core.Providers
{
    public sealed class CoreServiceProvider
    {
        public event EventHandler<RegisteredServiceEventArgs> RegisteredService;
        private HashSet<ICoreService> _services;
        public HashSet<ICoreService> Services
        {
            get { return _services ?? (_services = new HashSet<ICoreService>()); }
        }

        private Dictionary<object, ICoreService> _taggedServices;
        public Dictionary<object, ICoreService> TaggedServices
        {
            get { return _taggedServices ?? (_taggedServices = new Dictionary<object, ICoreService>()); }
        }

        public ICoreService GetService(Type serviceInterface)
        {
            // Returns the first match in set order and throws if nothing matches. Only the simple
            // name is compared, so same-named interfaces from different namespaces count as one.
            foreach (var service in Services.Where(service => service.GetType().GetInterface(serviceInterface.Name) != null))
            {
                return service;
            }
            throw new Exception(string.Format("Service '{0}' implementation not found!", serviceInterface.Name));
        }

        public T GetService<T>() where T : ICoreService
        {
            return (T)GetService(typeof(T));
        }

        public IList<ICoreService> GetServices(Type serviceInterface)
        {
            return Services.Where(service => service.GetType().GetInterface(serviceInterface.Name) != null).ToList();
        }

        public IList<T> GetServices<T>()
            where T : ICoreService
        {
            return new List<T>(GetServices(typeof (T)).Cast<T>());
        }

        public T GetTaggedService<T>(object id) where T:ICoreService
        {
            // A missing id throws KeyNotFoundException, and a stored service of another type
            // throws InvalidCastException.
            return (T)TaggedServices[id];
        }

        public void RegisterService(ICoreService service)
        {
            // A repeated instance, judged by the instances' own Equals, is ignored with no
            // initialization and no event.
            if (Services.Contains(service)) return;
            // BeginInit and EndInit bracket the insertion, and RegisteredService is raised only
            // after EndInit.
            if (service is ISupportInitialize) ((ISupportInitialize)service).BeginInit();
            Services.Add(service);
            if (service is ISupportInitialize) ((ISupportInitialize)service).EndInit();
            OnRegisteredService(service);
        }

        public void RegisterTaggedService(object id, ICoreService service)
        {
            // Silently replaces any service already stored under the same id.
            TaggedServices[id] = service;
        }

        public void UnregisterService(ICoreService service)
        {
            Services.Remove(service);
        }

        public void UnregisterServiceType(Type type)
        {
            // Removes instances of exactly this class and instances implementing an interface of
            // this simple name, matched case-sensitively; passing ILogger removes CoreLogger.
            Services.RemoveWhere(c => c.GetType() == type || c.GetType().GetInterface(type.Name, false) != null);
        }

        private void OnRegisteredService(ICoreService service)
        {
            if (RegisteredService != null) RegisteredService(this, new RegisteredServiceEventArgs(service));
        }
    }

    public class RegisteredServiceEventArgs : EventArgs
    {
        public RegisteredServiceEventArgs(ICoreService service)
        {
            Service = service;
        }
        public ICoreService Service { get; private set; }
    }

    class EqualityComparer : IEqualityComparer<ICoreService>
    {
        /// <summary>
        /// Two services are equal when their types share any interface other than ICoreService.
        /// Since GetHashCode is 0 for all, a hash set using this comparer relies on Equals alone.
        /// </summary>
        public bool Equals(ICoreService x, ICoreService y)
        {
            return x.GetType().GetInterfaces()
                    .SelectMany(tx => y.GetType().GetInterfaces(),
                                (tx, ty) => new { tx, ty })
                                    .Where(c => c.tx != typeof(ICoreService) &&
                                                c.ty != typeof(ICoreService) &&
                                                c.tx == c.ty)
                                                    .Select(c => c.tx).Any();
        }

        public int GetHashCode(ICoreService obj)
        {
            return 0;
        }
    }
}
