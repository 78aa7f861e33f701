using System.ComponentModel;

namespace ZalroZo.Haustechnik.Services.DrawingValidation
{
    public class ValidationRuleOption : INotifyPropertyChanged
    {
        private bool _IsEnabled;

        public bool IsEnabled
        {
            get
            {
                return _IsEnabled;
            }
            set
            {
                _IsEnabled = value;
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
         
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        #endregion
    }
}
