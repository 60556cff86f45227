/*
 * Event data for an exception; a listener sets Handled to stop the default handling.
 */
using System;

namespace Dalritia.Core.Services
{
    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(Exception ex)
        {
            Exception = ex;
        }
        public Exception Exception { get; private set; }
        public bool Handled { get; set; }
    }
}
