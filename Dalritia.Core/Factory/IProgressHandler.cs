namespace Dalritia.Core.Factory
{
    /// <summary>
    /// Runs an IProgressTask and shows its progress; found through the factory for IProgressTask.
    /// </summary>
    public interface IProgressHandler
    {
        void RunTask(IProgressTask task);
    }
}
