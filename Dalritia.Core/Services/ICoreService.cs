namespace Dalritia.Core.Services
{
    /// <summary>
    /// Marks a class as a service that the CoreServiceProvider registers and finds by interface.
    /// </summary>
    public interface ICoreService
    {
    }
}
