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
    }
}
