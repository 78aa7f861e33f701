using System;

namespace Talrovel.Services.UserInterface
{
    /// <summary>
    /// Zeigt für die Dauer eines <c>using</c>-Blocks eine Arbeit in einer Fortschrittsanzeige: beim Anlegen wird sie
    /// mit ihrer Beschreibung und Schrittzahl gestartet und eingeblendet, beim Verlassen des Blocks ausgeblendet.
    /// </summary>
    public sealed class ScopedProgressIndicatorState : IDisposable
    {
        private readonly IProgressIndicator _progressIndicator;

        /// <param name="progressIndicator">Die Fortschrittsanzeige.</param>
        /// <param name="stepCount">Die Zahl der Schritte der Arbeit (0: unbekannt).</param>
        /// <param name="description">Liefert die Beschreibung der Arbeit.</param>
        /// <param name="owner">Das Objekt, dessen Arbeit angezeigt wird.</param>
        public ScopedProgressIndicatorState(IProgressIndicator progressIndicator, int stepCount, Func<string> description, object owner)
        {
            _progressIndicator = progressIndicator;
            _progressIndicator.IsIndeterminate = stepCount == 0;
            _progressIndicator.StartWork(description(), stepCount);
            _progressIndicator.IsVisible = true;
        }

        /// <summary>
        /// Eine Arbeit ohne bekannte Schrittzahl.
        /// </summary>
        /// <param name="isCancelButtonEnabled">Ob der Benutzer die Arbeit abbrechen kann.</param>
        public ScopedProgressIndicatorState(IProgressIndicator progressIndicator, Func<string> description, object owner, bool isCancelButtonEnabled)
            : this(progressIndicator, 0, description, owner)
        {
            _progressIndicator.IsCancelButtonEnabled = isCancelButtonEnabled;
        }

        public void Dispose()
        {
            _progressIndicator.IsVisible = false;
        }
    }
}
