using System;

namespace Talrovel.DomainTypes
{
    /// <summary>
    /// Represents a temperature difference in K.
    /// </summary>
    public struct TemperaturDifferenz : IComparable
    {
        /// <summary>
        /// Backing-Feldes für<see cref="Zero"/>.
        /// </summary>
        private static readonly TemperaturDifferenz _zero = new TemperaturDifferenz(0d);

        /// <summary>
        /// Backing-Feldes für<see cref="Value"/>.
        /// </summary>
        private double _value;

        /// <summary>
        /// Equality window of 0.1 K: 5.05 K and 5.0 K count as equal and compare as 0.
        /// </summary>
        private const double Tolerance = 0.1;

        /// <summary>
        /// Constructor with <see cref="Value"/> in K as argument.
        /// </summary>
        public TemperaturDifferenz(double temperaturDifferenz)
        {
            // Writes the field directly, so negative differences are accepted here. Only the Value
            // setter rejects them, and every operator builds its result through this constructor.
            _value = temperaturDifferenz;
        }

        /// <summary>
        /// Represents the state where the value is 0.
        /// </summary>
        public static TemperaturDifferenz Zero
        {
            get { return _zero; }
        }

        /// <summary>
        /// Temperature difference. 
        /// </summary>
        public double Value
        {
            get { return _value; }
            set
            {
                // Zero is allowed. A negative value throws, and the stored value stays unchanged.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("Eine Temperaturdifferenz kann nicht negativ sein.");
                }
                _value = value;
            }
        }

        /// <summary>
        /// Returns true if the passed object and the current instance are equal.
        /// </summary>
        /// <param name="obj">Object to comapre</param>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                TemperaturDifferenz value = (TemperaturDifferenz)obj;
                // The difference must not exceed 0.1 K for the instances to match.
                return Math.Abs(value.Value - Value) <= Tolerance;
            }
        }

        /// <summary>
        /// Returns the hash code of the instance.
        /// </summary>
        public override int GetHashCode()
        {
            // Equality uses a 0.1 K window, so only a constant hash keeps instances that count as
            // equal on one hash code.
            return 0;
        }

        /// <summary>
        /// Returns formatted string with interesting properties of the instance.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} K", Value);
        }

        #region IComparable Members

        /// <summary>
        /// Compares both <see cref="TemperaturDifferenz"/> values.
        /// </summary>
        /// <param name="l1">First <see cref="TemperaturDifferenz"/> value.</param>
        /// <param name="l2">Second <see cref="TemperaturDifferenz"/> value.</param>
        /// <returns>0 when equal, 1 when first is larger, -1 when second is larger.</returns>
        public static int Compare(TemperaturDifferenz l1, TemperaturDifferenz l2)
        {
            // Values within 0.1 K return 0 before any ordering is checked.
            if (l1 == l2)
                return 0;
            if (l1 > l2)
                return 1;
            return -1;
        }

        /// <summary>
        /// Compares both <see cref="TemperaturDifferenz"/> values.
        /// </summary>
        /// <param name="value">Second <see cref="TemperaturDifferenz"/> value.</param>
        /// <returns>0 when equal, 1 when first is larger, -1 when second is larger.</returns>
        public int CompareTo(object value)
        {
            // Unboxing throws InvalidCastException for other types and NullReferenceException for
            // null.
            return Compare(this, (TemperaturDifferenz)value);
        }

        /// <summary>
        /// Compares to current <see cref="TemperaturDifferenz"/> value with another instance.
        /// </summary>
        /// <param name="value">Second <see cref="TemperaturDifferenz"/> value.</param>
        /// <returns>0 when equal, 1 when first is larger, -1 when second is larger.</returns>
        public int CompareTo(TemperaturDifferenz value)
        {
            return Compare(this, value);
        }

        #endregion

        #region operators

        /// <summary>
        /// Compares both <see cref="TemperaturDifferenz"/> values for equal or not.
        /// </summary>
        /// <param name="leftSide">First <see cref="TemperaturDifferenz"/> value .</param>
        /// <param name="rightSide">Second <see cref="TemperaturDifferenz"/> value.</param>
        /// <returns>True, if both values are equal. Otherwise false.</returns>
        public static bool operator ==(TemperaturDifferenz leftSide, TemperaturDifferenz rightSide)
        {
            return leftSide.Equals(rightSide);
        }

        /// <summary>
        /// Compares for unequality both <see cref="TemperaturDifferenz"/> values.
        /// </summary>
        /// <param name="leftSide">First <see cref="TemperaturDifferenz"/> value .</param>
        /// <param name="rightSide">Second <see cref="TemperaturDifferenz"/> value.</param>
        /// <returns>True, if both are unequal. Otherwise false.</returns>
        public static bool operator !=(TemperaturDifferenz leftSide, TemperaturDifferenz rightSide)
        {
            return !(leftSide == rightSide);
        }

        /// <summary>
        /// Checks for greater value of left and right side.
        /// </summary>
        /// <param name="leftSide">Value as <see cref="TemperaturDifferenz"/>.</param>
        /// <param name="rightSide">Multiplier value.</param>
        /// <returns>True or false as bool.</returns>
        public static bool operator >(TemperaturDifferenz leftSide, TemperaturDifferenz rightSide)
        {
            // A gap larger than 0.1 K is required, so 5.05 K > 5.0 K is false.
            return leftSide != rightSide && leftSide._value > rightSide._value;
        }

        /// <summary>
        /// Checks for greater or equals value of left and right side.
        /// </summary>
        /// <param name="leftSide">Value as <see cref="TemperaturDifferenz"/>.</param>
        /// <param name="rightSide">Multiplier value.</param>
        /// <returns>True or false as bool.</returns>
        public static bool operator >=(TemperaturDifferenz leftSide, TemperaturDifferenz rightSide)
        {
            return leftSide == rightSide || leftSide > rightSide;
        }

        /// <summary>
        /// Checks for lower value of left and right side.
        /// </summary>
        /// <param name="leftSide">Value as <see cref="TemperaturDifferenz"/>.</param>
        /// <param name="rightSide">Multiplier value.</param>
        /// <returns>True or false as bool.</returns>
        public static bool operator <(TemperaturDifferenz leftSide, TemperaturDifferenz rightSide)
        {
            // Defined as the negation of >=, so any pair that is neither equal nor greater counts
            // as smaller.
            return !(leftSide >= rightSide);
        }

        /// <summary>
        /// Checks for lower or equals value of left and right side.
        /// </summary>
        /// <param name="leftSide">Value as <see cref="TemperaturDifferenz"/>.</param>
        /// <param name="rightSide">Multiplier value.</param>
        /// <returns>True or false as bool.</returns>
        public static bool operator <=(TemperaturDifferenz leftSide, TemperaturDifferenz rightSide)
        {
            return leftSide == rightSide || leftSide < rightSide;
        }

        /// <summary>
        /// Multiplies a <see cref="TemperaturDifferenz"/> value with a number.
        /// </summary>
        /// <param name="leftSide">Value as <see cref="TemperaturDifferenz"/>.</param>
        /// <param name="rightSide">Multiplier value.</param>
        /// <returns>The total value as <see cref="TemperaturDifferenz"/>.</returns>
        public static TemperaturDifferenz operator *(TemperaturDifferenz leftSide, double rightSide)
        {
            // A negative multiplier gives a negative difference, because the result skips the
            // setter's check: 5 K * -2 gives -10.
            return new TemperaturDifferenz(leftSide._value * rightSide);
        }

        /// <summary>
        /// Divides a <see cref="TemperaturDifferenz"/> value with a number.
        /// </summary>
        /// <param name="leftSide">Value as <see cref="TemperaturDifferenz"/>.</param>
        /// <param name="rightSide">Divisor value.</param>
        /// <returns>The total value as <see cref="TemperaturDifferenz"/>.</returns>
        public static TemperaturDifferenz operator /(TemperaturDifferenz leftSide, double rightSide)
        {
            // A zero divisor yields infinity or NaN. A negative divisor gives a negative
            // difference, which is stored unchecked.
            return new TemperaturDifferenz(leftSide._value / rightSide);
        }

        /// <summary>
        /// Divides a <see cref="TemperaturDifferenz"/> value by another <see cref="TemperaturDifferenz"/> value.
        /// </summary>
        /// <param name="leftSide">Value as <see cref="TemperaturDifferenz"/>.</param>
        /// <param name="rightSide">Divisor as <see cref="TemperaturDifferenz"/>.</param>
        /// <returns>The quotient as number.</returns>
        public static double operator /(TemperaturDifferenz leftSide, TemperaturDifferenz rightSide)
        {
            // Dimensionless ratio: 10 K / 4 K gives 2.5. A zero divisor yields infinity or NaN.
            return leftSide._value / rightSide._value;
        }

        #endregion
    }
}
