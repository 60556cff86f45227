/*
 * Service that writes log messages, optionally tagged with a TraceEventType.
 */
using System.Diagnostics;

namespace Dalritia.Core.Services
{
    public interface ILogger : ICoreService
    {
        void Write(string message);
        void Write(string message, TraceEventType eventType);
    }
}
