/*
 * Finds classes marked with FactoryAttribute by scanning every type of every loaded assembly,
 * creates the first match, and runs delete, edit or new through it. Delete and Edit look up by the
 * object's runtime type, New by the requested type; all three pass throwOnError, so a missing
 * factory throws before it is used.
 */
using System;
using System.Collections;
using Dalritia.Core.Services;

namespace Dalritia.Core.ServicesImplementation
{
    internal class FactoryService : IFactoryService
    {
        public bool TryToGetImplementation<T>(Type managedType, Object id, out T implementation, Boolean throwOnError) where T : class
        {
            foreach (var managedAssembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (var classType in managedAssembly.GetTypes())
                {
                    // Inherited attributes count, and a class may carry several; the first with
                    // FactoryType exactly T and ManagedType exactly managedType wins, with no
                    // base-type matching.
                    foreach (FactoryAttribute a in classType.GetCustomAttributes(typeof(FactoryAttribute), true))
                    {
                        if (a.FactoryType == typeof(T) && a.ManagedType == managedType)
                        {
                            // A null id matches any attribute; a non-null id needs Equals(a.Id,
                            // id), so an attribute without Id never matches it.
                            if (id == null || Equals(a.Id, id))
                            {
                                // Each call creates a new instance, which needs a public
                                // parameterless constructor.
                                implementation = (T)Activator.CreateInstance(classType);
                                return true;
                            }
                        }
                    }
                }
            }

            if (throwOnError)
                throw new Exception(string.Format("No '{0}' implementation found for managed type '{1}' with id '{2}'", typeof(T).Name, managedType.Name, id ?? "<any>"));

            implementation = null;
            return false;
        }

        public void Delete(object obj, object id, IDictionary extendedProperties)
        {
            IFactoryDelete factory;
            TryToGetImplementation(obj.GetType(), id, out factory, true);
            factory.Delete(obj, extendedProperties);
        }

        public void Edit(object obj, object id, IDictionary extendedProperties)
        {
            IFactoryEdit factory;
            TryToGetImplementation(obj.GetType(), id, out factory, true);
            factory.Edit(obj, extendedProperties);
        }

        public object New(Type type, object id, IDictionary extendedProperties)
        {
            IFactoryNew factory;
            TryToGetImplementation(type, id, out factory, true);
            object obj;
            factory.New(out obj, extendedProperties);
            return obj;
        }

        public T New<T>(object id, IDictionary extendedProperties)
        {
            return (T)New(typeof(T), id, extendedProperties);
        }
    }
}
