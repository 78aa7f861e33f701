using Talrovel.DomainTypes.TypeConverters;
using System;
using System.ComponentModel;

namespace Talrovel.DomainTypes
{
    /// <summary>
    /// Represents a temperature value in degree C.
    /// </summary>
    [TypeConverter(typeof(TemperaturConverter))]
    public struct Temperatur : IComparable
    {
        /// <summary>
        /// Equality window of 0.1 °C: 20.05 °C and 20.0 °C count as equal and compare as 0.
        /// </summary>
        private const double Tolerance = 0.1; //; in Grad Celsius

        /// <summary>
        /// Minimaler Temperaturwert in °c (-273.15).
        /// </summary>
        internal const double _MinValue = -273.15;

        /// <summary>
        /// Built through the constructor, not the setter. It holds exactly the lowest value the
        /// setter accepts.
        /// </summary>
        private static readonly Temperatur _minValue = new Temperatur(_MinValue);
        /// <summary>
        /// -Feldes für <see cref="Zero"/>.
        /// </summary>
        private static readonly Temperatur _zero = new Temperatur(0);

        /// <summary>
        /// Backing-Feldes für<see cref="Value"/>.
        /// </summary>
        private double _value;

        /// <summary>
        /// Minimaler zulässiger Temperaturwert in °c (-273.15).
        /// </summary>
        public static Temperatur MinValue
        {
            get { return _minValue; }
        }

        /// <summary>
        /// Represents the state where the value is 0°C .
        /// </summary>
        public static Temperatur Zero
        {
            get { return _zero; }
        }

        /// <summary>
        /// Value in degree C.
        /// </summary>
        public double Value
        {
            get { return _value; }
            set
            {
                // -273.15 itself is accepted. Any lower value throws, and the stored value stays
                // unchanged.
                if (value < _MinValue)
                {
                    throw new ArgumentOutOfRangeException("Minimale Temperatur von -273.15 °C unterschritten");
                }

                _value = value;
            }
        }

        /// <summary>
        /// Value in degree C.
        /// </summary>
        public double InGradC
        {
            get { return Value; }
            // Routes through Value, so setting InGradC gets the same lower-bound check.
            set { Value = value; }
        }



        #region IComparable Members

        /// <summary>
        /// Compares both <see cref="Temperatur"/> values.
        /// </summary>
        /// <param name="l1">First <see cref="Temperatur"/> value.</param>
        /// <param name="l2">Second <see cref="Temperatur"/> value.</param>
        /// <returns>0 when equal, 1 when first is larger, -1 when second is larger.</returns>
        public static int Compare(Temperatur l1, Temperatur l2)
        {
            // Equality within Tolerance is tested first, so 20.05 °C and 20.0 °C return 0 even
            // though their raw values differ.
            if (l1 == l2)
                return 0;
            if (l1 > l2)
                return 1;
            return -1;
        }

        #endregion

        #region operators

        /// <summary>
        /// Compares for unequality both <see cref="Temperatur"/> values.
        /// </summary>
        /// <param name="leftSide">First <see cref="Temperatur"/> value .</param>
        /// <param name="rightSide">Second <see cref="Temperatur"/> value.</param>
        /// <returns>True, if both are unequal. Otherwise false.</returns>
        public static bool operator !=(Temperatur leftSide, Temperatur rightSide)
        {
            return !(leftSide == rightSide);
        }

        /// <summary>
        /// Multiplies a <see cref="Temperatur"/> value with a number.
        /// </summary>
        /// <param name="leftSide">Value as <see cref="Temperatur"/>.</param>
        /// <param name="rightSide">Multiplier value.</param>
        /// <returns>The total value as <see cref="Temperatur"/>.</returns>
        public static Temperatur operator *(Temperatur leftSide, double rightSide)
        {
            // Scales the Celsius number relative to 0 °C: 20 °C * 2 gives 40 °C. The result is
            // built through the constructor, so it is not checked against MinValue.
            return new Temperatur(leftSide._value * rightSide);
        }

        /// <summary>
        /// Adds a <see cref="TemperaturDifferenz"/> value to a <see cref="Temperatur"/> value.
        /// </summary>
        /// <param name="leftSide">Left <see cref="Temperatur"/> value.</param>
        /// <param name="rightSide">Right <see cref="TemperaturDifferenz"/> value.</param>
        /// <returns>The total value as <see cref="Temperatur"/>.</returns>
        public static Temperatur operator +(Temperatur leftSide, TemperaturDifferenz rightSide)
        {
            // 20 °C + 5 K gives 25 °C.
            return new Temperatur(leftSide._value + rightSide.Value);
        }

        /// <summary>
        /// Adds a <see cref="Temperatur"/> value to a <see cref="Temperatur"/> value.
        /// </summary>
        /// <param name="leftSide">Left <see cref="Temperatur"/> value.</param>
        /// <param name="rightSide">Right <see cref="Temperatur"/> value.</param>
        /// <returns>The total value as <see cref="Temperatur"/>.</returns>
        public static Temperatur operator +(Temperatur leftSide, Temperatur rightSide)
        {
            // Adds the Celsius numbers directly: 20 °C + 30 °C gives 50 °C.
            return new Temperatur(leftSide._value + rightSide.Value);
        }

        /// <summary>
        /// Subtract a <see cref="Temperatur"/> value to a <see cref="Temperatur"/> value.
        /// </summary>
        /// <param name="leftSide">Left <see cref="Temperatur"/> value.</param>
        /// <param name="rightSide">Right <see cref="Temperatur"/> value.</param>
        /// <returns>The difference as <see cref="TemperaturDifferenz"/>.</returns>
        public static TemperaturDifferenz operator -(Temperatur leftSide, Temperatur rightSide)
        {
            // 80 °C - 60 °C gives 20 K. The TemperaturDifferenz constructor skips the non-negative
            // check of its setter, so 20 °C - 30 °C yields -10.
            return new TemperaturDifferenz(leftSide.Value - rightSide.Value);
        }

        /// <summary>
        /// Subtracts a <see cref="TemperaturDifferenz"/> value to a <see cref="Temperatur"/> value.
        /// </summary>
        /// <param name="leftSide">Left <see cref="Temperatur"/> value.</param>
        /// <param name="rightSide">Right <see cref="TemperaturDifferenz"/> value.</param>
        /// <returns>The total value as <see cref="Temperatur"/>.</returns>
        public static Temperatur operator -(Temperatur leftSide, TemperaturDifferenz rightSide)
        {
            // 20 °C - 30 K gives -10 °C. A result below -273.15 is not rejected here, because only
            // the Value setter checks the limit.
            return new Temperatur(leftSide._value - rightSide.Value);
        }

        /// <summary>
        /// Divides a <see cref="Temperatur"/> value with a number.
        /// </summary>
        /// <param name="leftSide">Value as <see cref="Temperatur"/>.</param>
        /// <param name="rightSide">Divisor value.</param>
        /// <returns>The total value as <see cref="Temperatur"/>.</returns>
        public static Temperatur operator /(Temperatur leftSide, double rightSide)
        {
            return new Temperatur(leftSide._value / rightSide);
        }

        /// <summary>
        /// Divides a <see cref="Temperatur"/> value by another <see cref="Temperatur"/> value.
        /// </summary>
        /// <param name="leftSide">Value as <see cref="Temperatur"/>.</param>
        /// <param name="rightSide">Divisor as <see cref="Temperatur"/>.</param>
        /// <returns>The quotient as number.</returns>
        public static double operator /(Temperatur leftSide, Temperatur rightSide)
        {
            // Ratio of the Celsius numbers: 40 °C / 20 °C gives 2. A divisor of 0 °C yields
            // infinity or NaN.
            return leftSide._value / rightSide._value;
        }

        /// <summary>
        /// Checks for lower value of left and right side.
        /// </summary>
        /// <param name="leftSide">Value as <see cref="Temperatur"/>.</param>
        /// <param name="rightSide">Multiplier value.</param>
        /// <returns>True or false as bool.</returns>
        public static bool operator <(Temperatur leftSide, Temperatur rightSide)
        {
            // Defined as the negation of >=, so this is true only when the gap exceeds 0.1 °C and
            // the left value is lower, or when a NaN is involved.
            return !(leftSide >= rightSide);
        }

        /// <summary>
        /// Checks for lower or equals value of left and right side.
        /// </summary>
        /// <param name="leftSide">Value as <see cref="Temperatur"/>.</param>
        /// <param name="rightSide">Multiplier value.</param>
        /// <returns>True or false as bool.</returns>
        public static bool operator <=(Temperatur leftSide, Temperatur rightSide)
        {
            return leftSide == rightSide || leftSide < rightSide;
        }

        /// <summary>
        /// Compares both <see cref="Temperatur"/> values for equal or not.
        /// </summary>
        /// <param name="leftSide">First <see cref="Temperatur"/> value .</param>
        /// <param name="rightSide">Second <see cref="Temperatur"/> value.</param>
        /// <returns>True, if both values are equal. Otherwise false.</returns>
        public static bool operator ==(Temperatur leftSide, Temperatur rightSide)
        {
            // Both arguments are boxed and neither is null, so this reaches the overridden Equals
            // and its tolerance check, the same result the other types get by calling Equals
            // directly.
            return object.Equals(leftSide, rightSide);
        }

        /// <summary>
        /// Checks for greater value of left and right side.
        /// </summary>
        /// <param name="leftSide">Value as <see cref="Temperatur"/>.</param>
        /// <param name="rightSide">Multiplier value.</param>
        /// <returns>True or false as bool.</returns>
        public static bool operator >(Temperatur leftSide, Temperatur rightSide)
        {
            // A gap larger than 0.1 °C is required, so 20.05 °C > 20.0 °C is false.
            return leftSide != rightSide && leftSide._value > rightSide._value;
        }

        /// <summary>
        /// Checks for greater or equals value of left and right side.
        /// </summary>
        /// <param name="leftSide">Value as <see cref="Temperatur"/>.</param>
        /// <param name="rightSide">Multiplier value.</param>
        /// <returns>True or false as bool.</returns>
        public static bool operator >=(Temperatur leftSide, Temperatur rightSide)
        {
            return leftSide == rightSide || leftSide > rightSide;
        }

        /// <summary>
        /// Compares both <see cref="Temperatur"/> values.
        /// </summary>
        /// <param name="value">Second <see cref="Temperatur"/> value.</param>
        /// <returns>0 when equal, 1 when first is larger, -1 when second is larger.</returns>
        public int CompareTo(object value)
        {
            // Unboxing throws InvalidCastException for other types and NullReferenceException for
            // null.
            return Compare(this, (Temperatur)value);
        }

        /// <summary>
        /// Compares to current <see cref="Temperatur"/> value with another instance.
        /// </summary>
        /// <param name="value">Second <see cref="Temperatur"/> value.</param>
        /// <returns>0 when equal, 1 when first is larger, -1 when second is larger.</returns>
        public int CompareTo(Temperatur value)
        {
            return Compare(this, value);
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to this instance.
        /// </summary>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is equal to this instance; otherwise, false.
        /// </returns>
        /// <param name="obj">The value to compare with this instance.</param>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            var other = (Temperatur)obj;
            // Reads Value on both sides, which returns the field without any check.
            return Math.Abs(other.Value - Value) <= Tolerance;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Equality uses a tolerance, so values considered equal must share one hash code.
            return 0;
        }

        #endregion

        /// <summary>
        /// Constructor with <see cref="Value"/> in degree Celsius as argument.
        /// </summary>
        public Temperatur(double temperatur)
        {
            // Assigns the field directly, so unlike the Value setter it accepts values below
            // -273.15. A default instance holds 0 °C, the same as Zero.
            _value = temperatur;
        }

        /// <summary>
        /// Returns formatted string with interesting properties of the instance.
        /// </summary>
        public override string ToString()
        {
            // Prints the Celsius number unchanged, e.g. "21.5 °C".
            return string.Format("{0} °C", Value);
        }
    }
}
