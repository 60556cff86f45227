using System.Collections;
using System.ComponentModel;

namespace Dalritia.Core
{
    /// <summary>
    /// Interface for adding factory methods
    /// </summary>
    public interface IFactoryDelete
    {
        /// <summary>
        /// Deletes the object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="extendedProperties"></param>
        void Delete(object obj, IDictionary extendedProperties);
    }

    /// <summary>
    /// Interafce for adding factory methods
    /// </summary>
    public interface IFactoryEdit
    {
        /// <summary>
        /// Edits the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="extendedProperties">Extended properties that have been added to the New call.</param>
        void Edit(object obj, IDictionary extendedProperties);
    }

    /// <summary>
    /// Interafce for adding factory methods
    /// </summary>
    public interface IFactoryNew
    {
        /// <summary>
        /// Occurs when data object is added from new.
        /// </summary>
        event AddingNewEventHandler AddingNew;

        /// <summary>
        /// Creates a new object, optionally using extendedproperties.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="extendedProperties">Additional arugments as a IDictionary. The argument will be direct passed to a possible Edit call, an a new object instance requested</param>
        /// <returns>true if the object is a new instance, false if it is an existing instance.</returns>
        bool New(out object obj, IDictionary extendedProperties);
    }
}
