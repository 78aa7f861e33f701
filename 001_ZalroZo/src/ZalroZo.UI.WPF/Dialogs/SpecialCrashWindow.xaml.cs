using System;

namespace ZalroZo.UI.WPF.Dialogs
{
    /// <summary>
    /// Zeigt einen unbehandelten Fehler an, bevor das Studio beendet wird.
    /// </summary>
    public partial class SpecialCrashWindow
    {
        public SpecialCrashWindow(Exception exception)
        {
            InitializeComponent();
            _ExceptionText.Text = exception.ToString();
        }
    }
}
