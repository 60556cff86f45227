using System.ComponentModel;

namespace Dalritia.Data.Components
{
    /// <summary>
    /// Data handle holding the element that a form or settings page edits.
    /// </summary>
    public class KHandle : DataHandle
    {
        public KHandle()
        {
        }

        public KHandle(IContainer container) : base(container)
        {
        }
    }
}
