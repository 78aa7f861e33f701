/*
 * Holds an on/off switch for a validation rule that notifies listeners on each set and can
 * duplicate itself as a shallow copy.
 */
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
                // Raised on every set, even when the value is unchanged.
                OnPropertyChanged("IsEnabled");
            }
        }

        /// <summary>
        /// Eine Kopie der Optionen (mit ihrem Typ).
        /// </summary>
        public ValidationRuleOption Copy()
        {
            // MemberwiseClone keeps the subclass type and copies the event field, so handlers
            // subscribed before copying also receive the copy's notifications.
            return (ValidationRuleOption)MemberwiseClone();
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        #endregion
    }
}
