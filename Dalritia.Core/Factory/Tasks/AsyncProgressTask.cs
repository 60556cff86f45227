/*
 * Runs a subclass's DoWork on a BackgroundWorker thread and turns its progress and completion into
 * Progress and Completed events. The ReportProgress overloads, called from inside DoWork, pack the
 * text and counts into a ProgressUpdateArgs; the worker passes it to the ProgressChanged handler,
 * which raises Progress. When DoWork returns or throws, the worker raises Completed and puts any
 * exception in Error. If Run is called on a Windows Forms UI thread, both events arrive on that
 * thread.
 */
using System.ComponentModel;

namespace Dalritia.Core.Factory.Tasks
{
    public abstract class AsyncProgressTask : IProgressTask
    {
        private readonly BackgroundWorker _backgroundWorker;
        /// <summary>
        /// Holds DoWork's return value. It is null until DoWork returns, and it keeps its old value
        /// if DoWork throws.
        /// </summary>
        private object _result;

        protected AsyncProgressTask()
        {
            _backgroundWorker = new BackgroundWorker
                                    {
                                        WorkerReportsProgress = true,
                                        WorkerSupportsCancellation = true
                                    };
            _backgroundWorker.DoWork += BackgroundWorkerDoWork;
            _backgroundWorker.RunWorkerCompleted += BackgroundWorkerRunWorkerCompleted;
            _backgroundWorker.ProgressChanged += BackgroundWorkerProgressChanged;
        }

        public event AsyncCompletedEventHandler Completed;

        public event ProgressUpdateHandler Progress;

        public object GetResult()
        {
            return _result;
        }

        /// <summary>
        /// A null result gives null, and a result of another type throws InvalidCastException.
        /// </summary>
        public T GetResult<T>() where T : class
        {
            return (T)GetResult();
        }

        public void ReportProgress(string state)
        {
            // Sends 0 of 0, so Value equals Total; CoreProgressHandler shows equal counts as a
            // marquee.
            ReportProgress(state, 0, 0);
        }

        public void ReportProgress(string state, int percentage)
        {
            ReportProgress(state, percentage, 100, null);
        }

        public void ReportProgress(string state, int percentage, object userState)
        {
            ReportProgress(state, percentage, 100, userState);
        }

        public void ReportProgress(string state, int value, int total)
        {
            ReportProgress(state, value, total, null);
        }

        public void ReportProgress(string state, int value, int total, object userState)
        {
            // The worker's own percentage is always 0, because the real counts travel in the
            // ProgressUpdateArgs and are cast back in BackgroundWorkerProgressChanged.
            _backgroundWorker.ReportProgress(0, new ProgressUpdateArgs(state, value, total, userState));
        }

        public void Run()
        {
            // Calling Run again while the worker is still busy throws InvalidOperationException.
            _backgroundWorker.RunWorkerAsync();
        }

        public abstract object DoWork();


        protected void OnCompleted(AsyncCompletedEventArgs e)
        {
            var handler = Completed;
            if (handler != null)
                handler(this, e);
        }

        protected void OnProgress(ProgressUpdateArgs e)
        {
            var handler = Progress;
            if (handler != null)
                handler(this, e);
        }

        private void BackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            _result = DoWork();
        }

        private void BackgroundWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            OnProgress((ProgressUpdateArgs)e.UserState);
        }

        private void BackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            OnCompleted(e);
        }
    }
}
