/*
 * Logs by showing each message in a modal message box titled with the product name, so every Write
 * blocks until the user presses OK. The event type only chooses the icon.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace Dalritia.Core.Services.Implementation
{
    class CoreLogger : ILogger
    {
        public void Write(string message)
        {
            Write(message, TraceEventType.Information);
        }

        public void Write(string message, TraceEventType eventType)
        {
            // Information stays for any event type that has no case below.
            var icon = MessageBoxIcon.Information;
            switch (eventType)
            {
                case TraceEventType.Critical:
                    icon = MessageBoxIcon.Hand;
                    break;
                case TraceEventType.Error:
                    icon = MessageBoxIcon.Hand;
                    break;
                case TraceEventType.Information:
                    // MessageBoxIcon.Asterisk and Information share one enum value, as do Hand and
                    // Error. So Information, Stop, Resume, Start, Transfer and Verbose all show
                    // the same icon, and Critical and Error share another.
                    icon = MessageBoxIcon.Asterisk;
                    break;
                case TraceEventType.Resume:
                    icon = MessageBoxIcon.Information;
                    break;
                case TraceEventType.Start:
                    icon = MessageBoxIcon.Information;
                    break;
                case TraceEventType.Stop:
                    icon = MessageBoxIcon.Asterisk;
                    break;
                case TraceEventType.Suspend:
                    icon = MessageBoxIcon.Warning;
                    break;
                case TraceEventType.Transfer:
                    icon = MessageBoxIcon.Information;
                    break;
                case TraceEventType.Verbose:
                    icon = MessageBoxIcon.Information;
                    break;
                case TraceEventType.Warning:
                    icon = MessageBoxIcon.Warning;
                    break;
            }
            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, icon);
        }
    }
}
