/*
 * One parts-list line with article number, manufacturer, texts, quantity, unit and sale price. The
 * Menge and VerkaufsPreis setters recompute GesamtPreis as their product whenever either one
 * changes. Only GesamtPreis raises PropertyChanged, so a bound view sees total changes but not
 * changes to the inputs.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Talrovel.Product.Contracts;

namespace Talrovel.Product.Reports.Materialauszug
{
    public class StücklistenPosition : INotifyPropertyChanged
    {
        private decimal _gesamtPreis;
        private decimal _verkaufsPreis;
        private double _menge;

        #region Public Properties

        public string ArtikelNummer { get; set; }

        /// <summary>
        /// Left out of XML because it is derived from Menge and VerkaufsPreis and recalculated from
        /// them.
        /// </summary>
        [XmlIgnore]
        public decimal GesamtPreis
        {
            get { return _gesamtPreis; }
            set
            {
                // Only a real change raises the event; a value set directly here is replaced the
                // next time Menge or VerkaufsPreis changes.
                if (_gesamtPreis != value)
                {
                    _gesamtPreis = value;
                    OnPropertyChanged("GesamtPreis");
                }
            }
        }

        /// <summary>
        /// Has no initializer, so it stays null until assigned.
        /// </summary>
        public List<string> Handle { get; set; }
        public string Hersteller { get; set; }
        public string Kurztext { get; set; }
        public string Langtext { get; set; }
        public ProduktKategorie ProduktKategorie { get; set; }

        public double Menge
        {
            get { return _menge; }
            set
            {
                if (_menge != value)
                {
                    _menge = value;
                    // For example, Menge 2.5 with VerkaufsPreis 4.00 gives GesamtPreis 10.00.
                    BerechneGesamtPreis();
                }
            }
        }
        public string MengenEinheit { get; set; }

        public decimal VerkaufsPreis
        {
            get { return _verkaufsPreis; }
            set
            {
                if (_verkaufsPreis != value)
                {
                    _verkaufsPreis = value;
                    BerechneGesamtPreis();
                }
            }
        }

        #endregion Public Properties

        #region Public Constructors

        public StücklistenPosition()
        {
            MengenEinheit = "Stk";
            // Setting Menge to 1 runs BerechneGesamtPreis with price 0, which yields 0 again, so
            // no event fires during construction.
            Menge = 1;
            Kurztext = Langtext = string.Empty;
        }

        #endregion Public Constructors

        #region Private Methods

        private void BerechneGesamtPreis()
        {
            // The cast from double throws OverflowException for NaN, infinity or values beyond
            // decimal range. Assigning through the property keeps the change notification.
            GesamtPreis = (decimal)Menge * VerkaufsPreis;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion Private Methods

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion INotifyPropertyChanged
    }
}
