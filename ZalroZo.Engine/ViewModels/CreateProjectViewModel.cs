using System;

namespace ZalroZo.Engine.ViewModels
{
    /// <summary>
    /// ViewModel des Dialogs "Neues Projekt".
    /// </summary>
    public class CreateProjectViewModel : DialogViewModel
    {
        /// <summary>
        /// Der eingegebene Projektname (Pfad).
        /// </summary>
        public string TempPath { get; set; }

        /// <summary>
        /// Prüft den eingegebenen Namen; OK ist nur mit gültigem Namen möglich.
        /// </summary>
        public Func<bool> ValidateName { get; set; }

        protected override bool CanOk()
        {
            return ValidateName == null || ValidateName();
        }
    }
}
