using Dalritia.Data.Components;

namespace Dalritia.Data.Common
{
    /// <summary>
    /// A named column of a ProxyHandle: the element property read by Expression.
    /// </summary>
    public class ProxyHandleColumn : HandleColumn
    {
        public ProxyHandleColumn(string name, string expression, bool readOnly)
        {
            Name = name;
            Expression = expression;
            ReadOnly = readOnly;
        }

        public string Name { get; set; }

        public bool ReadOnly { get; set; }
    }
}
