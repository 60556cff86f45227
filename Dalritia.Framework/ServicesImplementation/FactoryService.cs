/*
 * Finds factory implementations by scanning every loaded assembly's types for a FactoryAttribute
 * whose FactoryType is the requested interface and whose ManagedType matches. It then creates that
 * type with Activator. Delete, Edit and New look up the matching interface for the object's
 * runtime type or the given type, then hand the call and extended properties to it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dalritia.Core.Services;
using Dalritia.Core;

namespace Dalritia.Framework.ServicesImplementation
{
	public class FactoryService: IFactoryService
	{
		#region FactoryService Members
		public bool TryToGetImplementation<T>(Type managedType, object id, out T implementation, bool throwOnError) where T : class
		{
			
			foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				foreach (Type type in assembly.GetTypes())
				{
					foreach (FactoryAttribute fa in type.GetCustomAttributes(typeof(FactoryAttribute), true))
					{
						// Types must be equal exactly, so an attribute declared for a base class
						// does not match an object of a derived type.
						if (fa.FactoryType == typeof(T) && fa.ManagedType == managedType)
						{
							// A null id accepts the first match found. Otherwise fa.Id must equal
							// id, so id 2 skips an attribute with Id 1.
							if (id == null || (id != null && object.Equals(fa.Id, id)))
							{
								implementation = (T)Activator.CreateInstance(type);
								return true;
							}
						}
					}
				}
			}
			// The wrappers below pass true, so for them a failed lookup throws instead of
			// returning false.
			if (throwOnError)
				throw new Exception(String.Format("No '{0}' implementation found for managed type '{1}' with id '{2}'", typeof(T).Name, managedType.Name, (id != null? id: "<any>")));
			implementation = default(T);
			return false;
		}

		#endregion
		#region IFactoryService Members
		public void Delete(object obj, object id, IDictionary extendedProperties)
		{
			IFactoryDelete factoryImplementation;
			if (TryToGetImplementation<IFactoryDelete>(obj.GetType(), id, out factoryImplementation, true))
				factoryImplementation.Delete(obj, extendedProperties);
		}
		public void Edit(object obj, object id, IDictionary extendedProperties)
		{
			IFactoryEdit factoryImplementation;
			if (TryToGetImplementation<IFactoryEdit>(obj.GetType(), id, out factoryImplementation, true))
				factoryImplementation.Edit(obj, extendedProperties);

		}

		public object New(Type type, object id, IDictionary extendedProperties)
		{
			IFactoryNew factoryImplementation;
			if (TryToGetImplementation<IFactoryNew>(type, id, out factoryImplementation, true))
			{
				object implementation;
				// The bool result is ignored, so the caller gets whatever the out value holds,
				// which is null from EditForm on cancel.
				factoryImplementation.New(out implementation, extendedProperties);
				return implementation;
			}
			return null;
		}
		public T New<T>(object id, IDictionary extendedProperties)
		{
			return (T)New(typeof(T), id, extendedProperties);
		}
		#endregion
	}
}
