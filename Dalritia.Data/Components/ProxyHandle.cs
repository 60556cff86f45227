using System.Collections.Generic;
using System.ComponentModel;
using Dalritia.Data.Common;

namespace Dalritia.Data.Components
{
    /// <summary>
    /// Data handle whose Columns name the element properties that its controls bind to.
    /// </summary>
    public class ProxyHandle : DataHandle
    {
        public ProxyHandle()
        {
            Columns = new List<ProxyHandleColumn>();
        }

        public ProxyHandle(IContainer container) : base(container)
        {
            Columns = new List<ProxyHandleColumn>();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<ProxyHandleColumn> Columns { get; private set; }
    }
}
