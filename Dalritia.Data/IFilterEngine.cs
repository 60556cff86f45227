/*
 * Contract pairing a filter text with a per-item pass test.
 */
#region using directives


#endregion

namespace Dalritia.Data
{
    public interface IFilterEngine<T>
    {
        string FilterString { get; set; }

        bool Evaluate(object item);
    }

    
}
