/*
 * Starts the Windows Forms app: it sets rendering defaults, initializes the core, registers a
 * handler under the "critical" tag, then runs the main form. Unhandled UI-thread exceptions reach
 * that handler through ThreadException and exit the app. Exceptions that escape Application.Run
 * reach it in the catch.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Grasshopper.Forms;
using Grasshopper.Services.Implementations;
using Dalritia.Core;
using Dalritia.Core.Services;

namespace Grasshopper
{
    internal static class Program
    {
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Shin.ServiceProvider.GetTaggedService<IExceptionHandler>("critical").Handle(e.Exception);
            Application.Exit();
        }

        /// <summary>The main entry point for the application.</summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Core.Hopper.Initialize();
            // This is registered before the try so that both the ThreadException handler and the
            // catch can resolve it.
            Shin.ServiceProvider.RegisterTaggedService("critical", new SnafuExceptionHandler());

            try
            {
                Shin.MainForm = new MainForm();
                // This is subscribed after the form is built, so exceptions from the MainForm
                // constructor land in the catch below.
                Application.ThreadException += Application_ThreadException;
                Application.Run(Shin.MainForm);
            }
            catch (Exception ex)
            {
                Shin.ServiceProvider.GetTaggedService<IExceptionHandler>("critical").Handle(ex);
            }
        }
    }
}
