/*
 * Holds whether a progress display is shown and announces each change twice: to bindings via
 * property notification and to other code via a dedicated event.
 */
using System;

namespace ZalroZo.Engine.ViewModels.StandardDialogs
{
    /// <summary>
    /// ViewModel der Fortschrittsanzeige: sichtbar, solange ein Vorgang läuft.
    /// </summary>
    public class ProgressIndicatorViewModel : ViewModelBase
    {
        private bool _isVisible;

        public event EventHandler IsVisibleChanged;

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                // Repeated equal values raise nothing.
                if (_isVisible == value)
                {
                    return;
                }
                _isVisible = value;
                OnPropertyChanged();
                IsVisibleChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
