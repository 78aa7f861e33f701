using System;
using System.ComponentModel;
using System.Globalization;

namespace Talrovel.DomainTypes.TypeConverters
{
    /// <summary>
    /// Basisklasse der TypeConverter für die Domain-Typen (z.B. im PropertyGrid):
    /// wandelt einen Wert in einen Text in der Einheit des Typs und zurück.
    /// </summary>
    /// <typeparam name="T">Domain-Typ</typeparam>
    public abstract class EinheitenConverter<T> : TypeConverter where T : struct
    {
        #region Variablen
        /// <summary>
        /// Einheit, in der der Wert als Text steht (z.B. "hPa"); leer, wenn ohne Einheit.
        /// </summary>
        private readonly string _einheit;

        /// <summary>
        /// Liefert den Wert in der Einheit.
        /// </summary>
        private readonly Func<T, double> _inEinheit;

        /// <summary>
        /// Erzeugt den Wert aus einer Zahl in der Einheit.
        /// </summary>
        private readonly Func<double, T> _fromEinheit;
        #endregion

        /// <summary>
        /// Initialisiert den Converter für eine Einheit.
        /// </summary>
        /// <param name="einheit">Einheit des Textes (leer, wenn ohne Einheit)</param>
        /// <param name="inEinheit">Wert in der Einheit</param>
        /// <param name="fromEinheit">Wert aus einer Zahl in der Einheit</param>
        protected EinheitenConverter(string einheit, Func<T, double> inEinheit, Func<double, T> fromEinheit)
        {
            _einheit = einheit;
            _inEinheit = inEinheit;
            _fromEinheit = fromEinheit;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null)
            {
                return base.ConvertFrom(context, culture, value);
            }

            text = text.Trim();
            if (_einheit.Length > 0 && text.EndsWith(_einheit, StringComparison.OrdinalIgnoreCase))
            {
                text = text.Substring(0, text.Length - _einheit.Length).TrimEnd();
            }

            return _fromEinheit(double.Parse(text, NumberStyles.Float, culture ?? CultureInfo.CurrentCulture));
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is T)
            {
                string text = _inEinheit((T)value).ToString(culture ?? CultureInfo.CurrentCulture);
                return _einheit.Length > 0 ? text + " " + _einheit : text;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
