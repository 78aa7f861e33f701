/*
 * Carries the exception to report into the dialog; it is set once at construction and read-only
 * afterwards.
 */
using System;

namespace ZalroZo.Engine.ViewModels
{
    /// <summary>
    /// ViewModel des Fehlerberichts.
    /// </summary>
    public class ErrorReportViewModel : DialogViewModel
    {
        public ErrorReportViewModel(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }
}
