/*
 * Holds the expanded state of a symbol group's view; every set raises PropertyChanged for
 * "IsExpanded", even when the value has not changed.
 */
using System.ComponentModel;

namespace ZalroZo.Haustechnik.Rohrnetz.Symbols
{
    public class SymbolGroupOptions : INotifyPropertyChanged
    {
        private bool _IsExpanded;

        public bool IsExpanded
        {
            get { return _IsExpanded; }
            set
            {
                _IsExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
