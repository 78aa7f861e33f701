/*
 * Tests the TypeConverter registered for each quantity type. Formatting writes the number with the
 * type's display unit in the given culture. Parsing accepts surrounding spaces, a unit in any case
 * or with no space, and a bare number taken in the display unit. Text without a number is
 * rejected.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Talrovel.DomainTypes;
using Xunit;

namespace Product.Tests.DomainTypes
{
    public class TypeConverterTests
    {
        static readonly CultureInfo German = new CultureInfo("de-DE");

        [Fact]
        public void ValueTypedAsTextInItsUnitIsParsedBackByItsTypeConverter()
        {
            TypeConverter druck = TypeDescriptor.GetConverter(typeof(Druck));
            // 1 bar formats as 1000 hPa, and 1013.25 hPa parses to a Value of 101325, so Value is
            // in pascal.
            Assert.Equal("1000 hPa", druck.ConvertToInvariantString(Druck.FromBar(1)));
            Assert.Equal(101325.0, ((Druck)druck.ConvertFromInvariantString(" 1013.25 hPa ")).Value, 9);

            TypeConverter volumenstrom = TypeDescriptor.GetConverter(typeof(Volumenstrom));
            // The German culture writes a comma as the decimal separator.
            Assert.Equal("12,5 l/min", volumenstrom.ConvertToString(null, German, Volumenstrom.FromLtrProMin(12.5)));
            // A bare number is read in l/min: 30 / 60 = 0.5 l/s.
            Assert.Equal(0.5, ((Volumenstrom)volumenstrom.ConvertFromString(null, German, "30")).InLtrProSek, 9);

            // The unit "M" in upper case is accepted as metre.
            Assert.Equal(2.5, ((Länge)TypeDescriptor.GetConverter(typeof(Länge)).ConvertFromInvariantString("2.5 M")).InMeter, 9);
            Assert.Equal(1500.0, ((Leistung)TypeDescriptor.GetConverter(typeof(Leistung)).ConvertFromInvariantString("1500W")).Value, 9);
            Assert.Equal("60 °C", TypeDescriptor.GetConverter(typeof(Temperatur)).ConvertToInvariantString(new Temperatur(60)));
            Assert.Equal(0.25, ((Verhältnis)TypeDescriptor.GetConverter(typeof(Verhältnis)).ConvertFromInvariantString("0.25")).Value, 9);
        }

        [Fact]
        public void TextWithoutANumberIsRejected()
        {
            TypeConverter temperatur = TypeDescriptor.GetConverter(typeof(Temperatur));
            Assert.True(temperatur.CanConvertFrom(typeof(string)));
            Assert.False(temperatur.CanConvertFrom(typeof(DateTime)));
            // The unit alone is not enough: the missing number raises FormatException.
            Assert.Throws<FormatException>(() => temperatur.ConvertFromInvariantString("warm °C"));
        }
    }
}
