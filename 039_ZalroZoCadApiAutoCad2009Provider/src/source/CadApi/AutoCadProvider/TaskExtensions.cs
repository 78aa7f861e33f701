using System.Threading.Tasks;

namespace ZalroZo.CadApi.AutoCadProvider
{
    /// <summary>
    /// Handles the errors of background tasks.
    /// </summary>
    internal static class TaskExtensions
    {
        /// <summary>
        /// Logs the errors of the task, which runs for the named part of the provider, when it fails.
        /// </summary>
        public static Task TryToHandle(this Task task, string name)
        {
            return task.ContinueWith(failed => Logger.LogError(new System.AggregateException(name, failed.Exception.InnerExceptions)),
                TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
