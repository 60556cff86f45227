using System;

namespace Dalritia.Core.Services
{
    public delegate void HandlingExceptionHandler(object sender, ExceptionEventArgs e);

    /// <summary>
    /// Reports exceptions to the user; subscribers of HandlingException may handle them first.
    /// </summary>
    public interface IExceptionHandler : ICoreService
    {
        event HandlingExceptionHandler HandlingException;
        void Handle(Exception exception);
    }
}
