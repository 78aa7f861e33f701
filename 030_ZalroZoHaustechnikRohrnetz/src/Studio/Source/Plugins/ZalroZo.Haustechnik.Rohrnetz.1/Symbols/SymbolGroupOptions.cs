using System.ComponentModel;

namespace ZalroZo.Haustechnik.Rohrnetz.Symbols
{
    public class SymbolGroupOptions : INotifyPropertyChanged
    {
        private bool _IsExpanded;

        public bool IsExpanded
        {
            get;
            set;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        protected void OnPropertyChanged(string propertyName)
        {            
        }
    }
}
