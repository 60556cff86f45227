/*
 * Writes log messages as modal message boxes captioned with the product name, picking the icon
 * from the trace event type; the one-argument overload logs at Information level.
 */
using System.Diagnostics;
using System.Windows.Forms;
using Dalritia.Core.Services;

namespace Dalritia.Core.ServicesImplementation
{
    internal class CoreLogger: ILogger
    {
        public void Write(string message)
        {
            Write(message, TraceEventType.Information);
        }

        public void Write(string message, TraceEventType eventType)
        {
            // Asterisk is the fallback for any value the switch does not list, such as an
            // undefined enum value cast from an int.
            MessageBoxIcon icon = MessageBoxIcon.Asterisk;

            // Critical and Error map to Hand, Warning and Suspend to Exclamation, and every other
            // listed type to Asterisk.
            switch (eventType)
            {
                case TraceEventType.Critical:
                    icon = MessageBoxIcon.Hand;
                    break;
                case TraceEventType.Error:
                    icon = MessageBoxIcon.Hand;
                    break;
                case TraceEventType.Information:
                    icon = MessageBoxIcon.Asterisk;
                    break;
                case TraceEventType.Resume:
                    icon = MessageBoxIcon.Asterisk;
                    break;
                case TraceEventType.Start:
                    icon = MessageBoxIcon.Asterisk;
                    break;
                case TraceEventType.Stop:
                    icon = MessageBoxIcon.Asterisk;
                    break;
                case TraceEventType.Suspend:
                    icon = MessageBoxIcon.Exclamation;
                    break;
                case TraceEventType.Transfer:
                    icon = MessageBoxIcon.Asterisk;
                    break;
                case TraceEventType.Verbose:
                    icon = MessageBoxIcon.Asterisk;
                    break;
                case TraceEventType.Warning:
                    icon = MessageBoxIcon.Exclamation;
                    break;
            }
            // No owner window is passed here, so the box is not tied to Shin.MainForm; the call
            // blocks until the user clicks OK.
            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, icon);
        }
    }
}
