using System.ComponentModel;
using System.Text;

namespace Dalritia.Core.Services
{
    /// <summary>
    /// Reports progress and status for long-running work, run either synchronously or in the
    /// background.
    /// </summary>
    public interface IProgressNotifier
    {
        /// <summary>
        /// Status string builder
        /// </summary>
        StringBuilder Status { get; }

        /// <summary>
        /// Current progress state
        /// </summary>
        int Progress { get; set; }

        /// <summary>
        /// Total number of processed elements
        /// </summary>
        int TotalSteps { get; set; }

        /// <summary>
        /// When silent, do not show any dialogs
        /// </summary>
        bool Silent { get; set; }

        /// <summary>
        /// Synchronously run do work
        /// </summary>
        /// <param name="args"></param>
        void Run(System.Collections.IDictionary args);

        /// <summary>
        /// Asyncronously run do work
        /// </summary>
        /// <param name="args"></param>
        void RunAsync(System.Collections.IDictionary args);

        /// <summary>
        /// Notify the dialog proccess has been changed
        /// </summary>
        /// <param name="progress"></param>
        /// <param name="state"></param>
        void ReportProgress(int progress, object state);

        /// <summary>
        /// Handlers attached here perform the work that Run and RunAsync start.
        /// </summary>
        event DoWorkEventHandler DoWork;
    }

    /// <summary>
    /// Core service that hands out progress notifiers.
    /// </summary>
    public interface IProgressProvider : ICoreService
    {
        /// <summary>
        /// Read as a property but named for a new notifier per read, so callers should not expect
        /// one shared instance.
        /// </summary>
        IProgressNotifier NewInstance { get; }
    }
}
