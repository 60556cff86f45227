using System;

namespace Dalritia.Core
{
    /// <summary>
    /// Marks a class as an implentation of IFactory, so it may be discovered by the IFactoryService
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class FactoryAttribute: Attribute
    {
        /// <summary>
        /// The type of the factory implementation, ie.: IFactoryNew, IFactoryEdit or IFactoryDelete
        /// </summary>
        public Type FactoryType { get; private set; }

        /// <summary>
        /// The type managed, ie.: the type deleted, edited or created by the factory
        /// </summary>
        public Type ManagedType { get; private set; }

        /// <summary>
        /// Optional ID
        /// </summary>
        public object Id { get; private set; }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="factoryType"></param>
        /// <param name="managedType"></param>
        public FactoryAttribute(Type factoryType, Type managedType)
        {
            FactoryType = factoryType;
            ManagedType = managedType;
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="factoryType"></param>
        /// <param name="managedType"></param>
        /// <param name="id"></param>
        public FactoryAttribute(Type factoryType, Type managedType, object id):this(factoryType,managedType)
        {
            Id = id;
        }
    }
}
