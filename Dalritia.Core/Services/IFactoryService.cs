using System;
using System.Collections;

namespace Dalritia.Core.Services
{
    /// <summary>
    /// Creates, edits and deletes objects through the classes that carry a matching FactoryAttribute.
    /// </summary>
    public interface IFactoryService : ICoreService
    {
        bool TryToGetImplementation<T>(Type managedType, object id, out T implementation, bool throwOnError) where T : class;
        void Delete(object obj, object id, IDictionary extendedProperties);
        void Edit(object obj, object id, IDictionary extendedProperties);
        object New(Type type, object id, IDictionary extendedProperties);
        T New<T>(object id, IDictionary extendedProperties);
    }
}
