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
        private readonly ScaleSelectionViewModel _Parent;

        /// <summary>
        /// Gibt an, ob der Maßstab der gewählte ist.
        /// </summary>
        public bool IsChecked
        {
            // Setting false does nothing. The item is unchecked only when another item becomes
            // SelectedItem.
            get { return _Parent.SelectedItem == this; }
            set
            {
                if (value)
                    _Parent.SelectedItem = this;
            }
        }

        /// <summary>
        /// Der Faktor, mit dem die Zeichnung skaliert wird: aus der Länge einer Strecke und ihrem Abstand in der Zeichnung, wo beide angegeben sind.
        /// </summary>
        public double Scale
        {
            // When Length and CadDistance are both positive, they override the stored factor:
            // Length 5 and CadDistance 2 give 2.5. If either is zero or negative, the value set
            // through Scale is returned.
            get { return _Length > 0 && _CadDistance > 0 ? _Length / _CadDistance : _Scale; }
            set { _Scale = value; }
        }

        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        /// <summary>
        /// Die wirkliche Länge einer Strecke der Zeichnung.
        /// </summary>
        public double Length
        {
            get { return _Length; }
            set { _Length = value; }
        }

        /// <summary>
        /// Der Abstand der Strecke in der Zeichnung.
        /// </summary>
        public double CadDistance
        {
            get { return _CadDistance; }
            set { _CadDistance = value; }
        }

        public ScaleItem(ScaleSelectionViewModel parent, double scale, string text)
        {
            _Parent = parent;
            _Scale = scale;
            _Text = text;
        }

        public string Error
        {
            get { return this["Scale"]; }
        }

        public string this[string columnName]
        {
            // Every column name validates Scale only, and a derived factor is checked the same
            // way.
            get { return Scale > 0 ? null : "Der Faktor muss größer als 0 sein."; }
        }
    }
}
