namespace ZalroZo.Engine.ViewModels
{
    /// <summary>
    /// ViewModel der Eingabebox.
    /// </summary>
    public class InputBoxViewModel : DialogViewModel
    {
        private string _watermarkText;

        /// <summary>
        /// Der Hinweistext im leeren Eingabefeld.
        /// </summary>
        public string WatermarkText
        {
            get { return _watermarkText; }
            set
            {
                _watermarkText = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Der Text über dem Eingabefeld.
        /// </summary>
        public string Prompt { get; set; }

        /// <summary>
        /// Die Eingabe des Benutzers.
        /// </summary>
        public string Text { get; set; }
    }
}
