/*
 * Binds a Leistung value to WPF text in watts or kilowatts and parses edited text back. The
 * constructor sets Einheit to W, so an unconfigured converter shows the raw Value. kW goes through
 * InKW on the way out and FromKW on the way back.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Talrovel.DomainTypes;

namespace Talrovel.DomainTypes.WpfConverters {
    public class LeistungConverter :ValueTypeConverter, IValueConverter {
        public LeistungConverter() {
            Einheit = LeistungEinheit.W;
        }

        public LeistungEinheit Einheit { get; set; }

        public override double? ConvertToDouble(object value) {
            if (value == null) {
                return null;
            }

            Leistung r = (Leistung)value;
            switch (Einheit) {
                case LeistungEinheit.W:
                    return r.Value;
                case LeistungEinheit.kW:
                    return r.InKW;
            }
            // This is reached only for an Einheit other than W and kW. ConvertBack returns null
            // for that case instead.
            throw new ArgumentException("Ungültige Einheit.");
        }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            double? val = ConvertToDouble(value);
            // A null Leistung gives an empty string, because a Nullable without a value prints as
            // empty. The culture argument is not used.
            return val.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            // Empty text returns null before any parsing. Text that is not a number makes
            // Double.Parse throw.
            if (String.IsNullOrEmpty((string)value)) return null;
            switch (Einheit) {
                case (LeistungEinheit.W):
                    return new Leistung(Double.Parse((string)value));
                case (LeistungEinheit.kW):
                    return Leistung.FromKW(Double.Parse((string)value));
            }
            return null;
        }
        #endregion

    }
}
