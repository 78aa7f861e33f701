/*
 * Turns a Druck value into text for a WPF binding and back, in the unit chosen by Einheit. Convert
 * goes through ConvertToDouble, which reads InBar, InHPa or the raw Value for Pa. ConvertBack
 * parses the text and builds a Druck through the matching factory or constructor. Einheit is the
 * only state, and every call reads it.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Talrovel.DomainTypes;

namespace Talrovel.DomainTypes.WpfConverters {
    public class DruckConverter :ValueTypeConverter, IValueConverter {
        /// <summary>
        /// There is no constructor, so this starts at the enum's default member until it is set.
        /// </summary>
        public DruckEinheit Einheit { get; set; }

        public override double? ConvertToDouble(object value) {
            if (value == null) {
                return null;
            }

            Druck d = (Druck)value;
            switch (Einheit) {
                case DruckEinheit.Bar:
                    return d.InBar;
                case DruckEinheit.HPa:
                    return d.InHPa;
                case(DruckEinheit.Pa):
                    return d.Value;
            }
            // This is reached only for an Einheit outside the three cases. ConvertBack returns
            // null for the same case instead of throwing.
            throw new ArgumentException("Ungültige Einheit.");
        }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            double? val = ConvertToDouble(value);
            // A null Druck gives an empty string, because a Nullable without a value prints as
            // empty. The culture argument is not read.
            return val.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            // Null or empty text maps back to null. A non-string value fails at the cast, and
            // unparseable text makes Double.Parse throw.
            if (String.IsNullOrEmpty((string)value)) return null;
            switch(Einheit){
                case (DruckEinheit.Bar):
                        return Druck.FromBar(Double.Parse((string)value));
                case(DruckEinheit.HPa):
                        return Druck.FromHPa(Double.Parse((string)value));
                case(DruckEinheit.Pa):
                        return new Druck(Double.Parse((string)value));
            }
            return null;
        }

        #endregion
    }
}
