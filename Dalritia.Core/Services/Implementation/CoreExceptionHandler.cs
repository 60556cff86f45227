/*
 * Lets HandlingException subscribers claim an exception by setting Handled. Otherwise it shows the
 * exception's full ToString text, stack trace included, through the registered dialog service.
 */
using System;
using System.Windows.Forms;

namespace Dalritia.Core.Services.Implementation
{
    class CoreExceptionHandler : IExceptionHandler
    {
        public event HandlingExceptionHandler HandlingException;

        void IExceptionHandler.Handle(Exception exception)
        {
            var args = new ExceptionEventArgs(exception);
            if (HandlingException != null)
                HandlingException(this, args);
            if (!args.Handled)
                Shin.DialogUI.Show(exception.ToString(), MessageBoxIcon.Hand, MessageBoxButtons.OK);
        }
    }
}
