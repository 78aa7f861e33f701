using System;
using System.ComponentModel;

namespace ZalroZo.Haustechnik.ViewModels
{
    public class ScaleItem : IDataErrorInfo
    {
        private double _Scale;
        private string _Text;
        private double _Length;
        private double _CadDistance;

        public bool IsChecked
        {
            get { return default(Boolean); }
            set {}
        }

        public double Scale
        {
            get { return default(Double); }
            set {}
        }

        public string Text
        {
            get { return default(String); }
            set {}
        }

        public double Length
        {
            get { return default(Double); }
            set {}
        }

        public double CadDistance
        {
            get { return default(Double); }
            set {}
        }

        public ScaleItem(ScaleSelectionViewModel parent, double scale, string text) { }

        public string Error
        {
            get { return default(String); }
        }

        public string this[string columnName]
        {
            get { return default(String); }
        }
    }
}
