using System;
using System.ComponentModel;

namespace Dalritia.Core.Factory
{
    /// <summary>
    /// An implementation of the IProgressTask interface
    /// </summary>
    public abstract class ProgressTask : IProgressTask
    {
        #region data members

        private object _result;
        readonly BackgroundWorker _backgroundWorker;
        #endregion

        #region abstract members

        /// <summary>
        /// The actual DoWork which will be executed asyncronously
        /// </summary>
        /// <returns></returns>
        public abstract object DoWork();

        #endregion

        #region ctor

        /// <summary>
        /// ctor
        /// </summary>
        protected ProgressTask()
        {
            // Cancellation is enabled, but nothing here checks CancellationPending, so a task
            // cannot be stopped from outside.
            _backgroundWorker = new BackgroundWorker {WorkerReportsProgress = true, WorkerSupportsCancellation = true};
            _backgroundWorker.DoWork += BackgroundWorkerDoWork;
            _backgroundWorker.RunWorkerCompleted += BackgroundWorkerRunWorkerCompleted;
            _backgroundWorker.ProgressChanged += BackgroundWorkerProgressChanged;
        }

        #endregion

        #region BackgroundWorker event handlers

        private void BackgroundWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Every report goes through ReportProgress below, so UserState here is always a
            // ProgressUpdateArgs.
            OnProgress((ProgressUpdateArgs)e.UserState);
        }

        /// <summary>
        /// Raised on the thread that called RunAsync when that thread has a synchronization
        /// context, such as the UI thread in Windows Forms.
        /// </summary>
        private void BackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            OnCompleted(e);
        }

        private void BackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread. If DoWork throws, the exception ends up in the Completed
            // args' Error and _result keeps its old value.
            _result = DoWork();
        }

        #endregion

        #region members

        /// <summary>
        /// Execute the the DoWork method asynchronously
        /// </summary>
        public void RunAsync()
        {
            // Throws InvalidOperationException if the worker is already running, so one instance
            // runs one job at a time.
            _backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Use this method to report progress
        /// </summary>
        /// <param name="state">A string describing the current state</param>
        public void ReportProgress(string state)
        {
            // Sends value 0 and total 0. Because value equals total, the progress window shows a
            // marquee instead of a percentage.
            ReportProgress(state, 0, 0, null);
        }

        /// <summary>
        /// Use this method to report progress
        /// </summary>
        /// <param name="state">A string describing the current state</param>
        /// <param name="percentage">An indication how far the state is complete, from 0 to 100</param>
        /// <param name="userState">Extra object that may be used by handlers of the <see cref="Progress"/> event</param>
        public void ReportProgress(string state, int percentage, object userState = null)
        {
            // Sends the percentage as a value out of 100, so 40 is shown as 40 of 100.
            ReportProgress(state, percentage, 100, userState);
        }

        /// <summary>
        /// Use this method to report progress.
        /// </summary>
        /// <param name="state">A string describing the current state</param>
        /// <param name="value">An indication how far the state is complete</param>
        /// <param name="total">Used to describe what percentage of the total the value represents</param>
        /// <param name="userState">Extra object that may be used by handlers of the <see cref="Progress"/> event</param>
        public void ReportProgress(string state, int value, int total, object userState = null)
        {
            // The worker's own percentage is always 0; the real figures travel in
            // ProgressUpdateArgs instead.
            _backgroundWorker.ReportProgress(0, new ProgressUpdateArgs(state, value, total, userState));
        }

        /// <summary>
        /// Get result
        /// </summary>
        /// <returns></returns>
        public object GetResult()
        {
            // Read this only after Completed has fired. Before then it returns null or a value
            // from an earlier run.
            return _result;
        }

        /// <summary>
        /// Get Result
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetResult<T>() where T: class
        {
            return (T)GetResult();
        }

        #endregion

        #region event handlers

        /// <summary>
        /// Event fired when the Task has nished execution
        /// </summary>
        public event RunWorkerCompletedEventHandler Completed;

        /// <summary>
        /// Event fired when the Task has reported progress
        /// </summary>
        public event ProgressUpdateHandler Progress;


        /// <summary>
        /// raises the Progress event
        /// </summary>
        /// <param name="e"></param>
        protected void OnProgress(ProgressUpdateArgs e)
        {
            ProgressUpdateHandler handler = Progress;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// raises the Completed event
        /// </summary>
        /// <param name="e"></param>
        protected void OnCompleted(RunWorkerCompletedEventArgs e)
        {
            RunWorkerCompletedEventHandler handler = Completed;
            if (handler != null)
                handler(this, e);
        }

        #endregion
    }
}
