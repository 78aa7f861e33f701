/*
 * Contract for a progress display: message, maximum and current value, cancel flag, and a call
 * starting a new step.
 */
namespace ZalroZo.UpdaterApplication.ViewModels
{
    public interface IProgressIndicator
    {
        string Message { get; set; }

        int ProgressMax { get; set; }

        int ProgressValue { get; set; }

        bool IsCanceled { get; set; }

        void StartProgress(string message, int progressPercent);
    }
}
