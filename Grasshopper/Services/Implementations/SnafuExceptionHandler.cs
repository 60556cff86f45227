using System;
using System.Windows.Forms;
using Dalritia.Core.Services;

namespace Grasshopper.Services.Implementations
{
    /// <summary>
    /// Handler for critical errors: tells the user what failed before the program exits. The
    /// message box has no owner, since the main window may be the part that failed.
    /// </summary>
    internal class SnafuExceptionHandler : IExceptionHandler
    {
        public event HandlingExceptionHandler HandlingException;

        public void Handle(Exception exception)
        {
            var args = new ExceptionEventArgs(exception);
            if (HandlingException != null)
                HandlingException(this, args);
            if (!args.Handled)
                MessageBox.Show("A critical error occurred and " + Application.ProductName + " has to close." + Environment.NewLine + Environment.NewLine + exception,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
