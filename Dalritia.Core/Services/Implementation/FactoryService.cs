/*
 * Creates, edits and deletes objects by handing each operation to a factory class found through
 * FactoryAttribute. TryToGetImplementation looks for a class whose attribute names the wanted
 * factory interface and the exact managed type, plus an optional id. It then creates a fresh
 * instance of that class, and the operation calls its method. The search covers every type of
 * every loaded assembly, on each call.
 */
using System;
using System.Collections;
using System.Reflection;
using Dalritia.Core.Factory;
using Dalritia.Core.Services;

namespace Dalritia.Core.Services.Implementation
{
    public class FactoryService : IFactoryService
    {
        public virtual void Delete(object obj, object id, IDictionary extendedProperties)
        {
            IFactoryDelete implementation;
            // throwOnError is true, so a missing factory throws here and implementation is never
            // null on the next line.
            TryToGetImplementation(obj.GetType(), id, out implementation, true);
            implementation.Delete(obj, extendedProperties);
        }

        public virtual void Edit(object obj, object id, IDictionary extendedProperties)
        {
            if (obj == null) throw new ArgumentNullException("obj");
            if (extendedProperties == null) throw new ArgumentNullException("extendedProperties");
            IFactoryEdit implementation;
            TryToGetImplementation(obj.GetType(), id, out implementation, true);
            implementation.Edit(obj, extendedProperties);
        }

        public virtual object New(Type type, object id, IDictionary extendedProperties)
        {
            IFactoryNew implementation;
            TryToGetImplementation(type, id, out implementation, true);
            object value;
            implementation.New(out value, extendedProperties);
            return value;
        }

        public virtual T New<T>(object id, IDictionary extendedProperties)
        {
            return (T)New(typeof(T), id, extendedProperties);
        }

        public virtual bool TryToGetImplementation<T>(Type managedType, object id, out T implementation, bool throwOnError) where T : class
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (var type in assembly.GetTypes())
                {
                    foreach (FactoryAttribute value in type.GetCustomAttributes(typeof(FactoryAttribute), true))
                    {
                        // Types are compared for equality only, so a factory for a base class is
                        // not found for a subclass. Attributes are read with inheritance, so a
                        // subclass of a marked factory class also qualifies.
                        if (value.FactoryType == typeof(T) && value.ManagedType == managedType)
                        {
                            // Ids are compared with Equals, so a boxed number or a built string
                            // finds the attribute whose Id has the same value.
                            if (id == null || Equals(value.Id, id))
                            {
                                // With a null id, the first match in assembly and type order wins;
                                // the class needs a public parameterless constructor.
                                implementation = (T)Activator.CreateInstance(type);
                                return true;
                            }
                        }
                    }
                }
            }
            if (throwOnError) throw new Exception(string.Format("No '{0}' implementation found for managed type '{1}' with id '{2}'", typeof(T).Name, managedType.Name, id ?? "<any>"));
            implementation = null;
            return false;
        }
    }
}
