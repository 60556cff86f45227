/*
 * Lets HandlingException subscribers deal with an exception first, and otherwise shows its full
 * text in an error box through Shin.DialogUI.
 */
using System;
using System.Windows.Forms;
using Dalritia.Core.Services;

namespace Dalritia.Core.ServicesImplementation
{
    internal class CoreExceptionHandler: IExceptionHandler
    {
        public event HandlingExceptionHandler HandlingException;

        void IExceptionHandler.Handle(Exception exception)
        {
            var args = new ExceptionEventArgs(exception);
            
            if (HandlingException != null)
                HandlingException(this, args);

            // A subscriber that leaves Handled set suppresses the dialog.
            if(!args.Handled)
                Shin.DialogUI.Show(exception.ToString(), MessageBoxIcon.Error, MessageBoxButtons.OK);
        }
    }
}
