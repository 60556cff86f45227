using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Dalritia.Data.Components
{
    /// <summary>
    /// A list of elements of one Type that controls bind to: as a Binding data source, a grid's
    /// DataSource, or through the CurrencyManager of a BindingContext.
    /// </summary>
    public class DataHandle : BindingSource
    {
        private Type _type;

        public DataHandle()
        {
        }

        public DataHandle(IContainer container) : base(container)
        {
        }

        /// <summary>
        /// The type of the elements; until SetElement gives a list, bindings see an empty list of it.
        /// </summary>
        [DefaultValue(null)]
        public Type Type
        {
            get { return _type; }
            set
            {
                _type = value;
                if (value != null && !(DataSource is IList)) DataSource = value;
            }
        }

        public IEnumerable Elements
        {
            get { return List; }
        }

        public void SetElement(IEnumerable elements)
        {
            DataSource = elements;
        }

        /// <summary>
        /// The first element, or null when there is none.
        /// </summary>
        public object GetElement()
        {
            return Count > 0 ? this[0] : null;
        }

        public CurrencyManager GetCurrencyManager(BindingContext context)
        {
            return (CurrencyManager)context[this];
        }

        public T GetCurrentElement<T>(BindingContext context)
        {
            var manager = GetCurrencyManager(context);
            return manager.Position < 0 ? default(T) : (T)manager.Current;
        }

        public IList<T> GetAsIList<T>()
        {
            return List.Cast<T>().ToList();
        }
    }
}
