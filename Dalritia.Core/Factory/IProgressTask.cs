using System.ComponentModel;

namespace Dalritia.Core.Factory
{
    /// <summary>
    /// Interface defining an asynchronous task with progress notification capabilities, for use with implementations of IProgressHandler
    /// </summary>
    public interface IProgressTask
    {
        /// <summary>
        /// Execute the the DoWork method asynchronously. When the task is finished, the Completed event will be fired for assynchronous handling of progress completion.
        /// </summary>
        void RunAsync();

        /// <summary>
        /// Use this method to report progress
        /// </summary>
        /// <param name="state">A string describing the current state</param>
        void ReportProgress(string state);

        /// <summary>
        /// Use this method to report progress
        /// </summary>
        /// <param name="state">A string describing the current state</param>
        /// <param name="percentage">An indication how far the state is complete, from 0 to 100</param>
        /// <param name="userState">Extra object that may be used by handlers of the <see cref="Progress"/> event</param>
        void ReportProgress(string state, int percentage, object userState = null);

        /// <summary>
        /// Use this method to report progress.
        /// </summary>
        /// <param name="state">A string describing the current state</param>
        /// <param name="value">An indication how far the state is complete</param>
        /// <param name="total">Used to describe what percentage of the total the value represents</param>
        /// <param name="userState">Extra object that may be used by handlers of the <see cref="Progress"/> event</param>
        void ReportProgress(string state, int value, int total, object userState = null);

        /// <summary>
        /// Get result from DoWork
        /// </summary>
        /// <returns></returns>
        object GetResult();

        /// <summary>
        /// Get result from DoWork
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        T GetResult<T>() where T : class;

        /// <summary>
        /// Event fired when the Task has nished execution
        /// </summary>
        event RunWorkerCompletedEventHandler Completed;

        /// <summary>
        /// Event fired when the Task has reported progress
        /// </summary>
        event ProgressUpdateHandler Progress;
    }

    /// <summary>
    /// Delegate for the Progress method
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void ProgressUpdateHandler(object sender, ProgressUpdateArgs e);
}
