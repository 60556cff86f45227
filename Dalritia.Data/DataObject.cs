using System;

namespace Dalritia.Data
{
    /// <summary>
    /// Base of the serializable data classes that data handles bind to.
    /// </summary>
    [Serializable]
    public class DataObject
    {
    }
}
