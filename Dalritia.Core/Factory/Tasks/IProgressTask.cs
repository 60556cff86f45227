using System.ComponentModel;

namespace Dalritia.Core.Factory.Tasks
{
    /// <summary>
    /// A task whose DoWork runs in the background, reporting progress and completion.
    /// </summary>
    public interface IProgressTask
    {
        void Run();
        void ReportProgress(string state);
        void ReportProgress(string state, int percentage);
        void ReportProgress(string state, int percentage, object userState);
        void ReportProgress(string state, int value, int total);
        void ReportProgress(string state, int value, int total, object userState);
        object GetResult();
        T GetResult<T>() where T : class;
        event AsyncCompletedEventHandler Completed;
        event ProgressUpdateHandler Progress;
    }

    public delegate void ProgressUpdateHandler(object sender, ProgressUpdateArgs e);

    /// <summary>
    /// Runs an IProgressTask and shows its progress; found through the factory for IProgressTask.
    /// </summary>
    public interface IProgressHandler
    {
        void RunTask(IProgressTask task);
    }
}
