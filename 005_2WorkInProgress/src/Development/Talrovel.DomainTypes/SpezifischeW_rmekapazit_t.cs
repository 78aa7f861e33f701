using System;

namespace Talrovel.DomainTypes
{
    /// <summary>
    /// Represents a specific heat capacity in J/(kg*K).
    /// </summary>
    public struct SpezifischeWärmekapazität : IComparable
    {
        /// <summary>
        /// Backing-Feldes für<see cref="Zero"/>.
        /// </summary>
        private static readonly SpezifischeWärmekapazität _zero = new SpezifischeWärmekapazität(0d);

        /// <summary>
        /// Spezifische Wärmekapazität in J/(kg*K).
        /// </summary>
        private double _value;
        /// <summary>
        /// Equality window of 1 J/(kg*K): 4186.5 and 4186 count as equal, while 4188 and 4186 do
        /// not.
        /// </summary>
        private const double Tolerance = 1; //; in J/(kg*K)

        /// <summary>
        /// Initializes an instance of <see cref="SpezifischeWärmekapazität"/> with a value in J/(kg*K).
        /// </summary>
        /// <param name="jouleProKgUndKelvin">Spezifischer Wärmekapazität in J/(kg*K)</param>
        public SpezifischeWärmekapazität(double jouleProKgUndKelvin)
        {
            // The value is stored without a range check, so negative or NaN values are kept.
            _value = jouleProKgUndKelvin;
        }

        #region Static
        /// <summary>
        /// Represents the state where the value is 0.
        /// </summary>
        public static SpezifischeWärmekapazität Zero
        {
            get { return _zero; }
        }

        #endregion

        #region Value, InX

        /// <summary>
        /// Spezifischer Wärmekapazität in J/(kg*K). 
        /// No exceptions when setting value.
        /// </summary>
        public double Value
        {
            get { return _value; }
            set { _value = value; }
        }

        #endregion

        #region Static factory methods

        /// <summary>
        /// Create a new instance of SpezifischeWärmekapazität, a value in J/(kg*K).
        /// </summary>
        /// <param name="jouleProKgUndKelvin">Spezifische Wärmekapazität in J/(kg*K).</param>
        public static SpezifischeWärmekapazität FromJouleProKgUndKelvin(double jouleProKgUndKelvin)
        {
            // Same as the constructor, because the base unit is already J/(kg*K).
            return new SpezifischeWärmekapazität(jouleProKgUndKelvin);
        }

        #endregion

        #region Equals, GetHashCode, ToString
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
                SpezifischeWärmekapazität value = (SpezifischeWärmekapazität)obj;
                // The difference must not exceed 1 J/(kg*K) for the instances to match.
                return Math.Abs(value.Value - Value) <= Tolerance;
            }
        }

        /// <summary>
        /// Returns the hash code of the instance.
        /// </summary>
        public override int GetHashCode()
        {
            // Equals compares within Tolerance, so only a constant hash stays consistent with it.
            return 0;
        }

        /// <summary>
        /// Returns formatted string with interesting properties of the instance.
        /// </summary>
        public override string ToString()
        {
            // Prints the base unit unchanged, e.g. "4186 J/(kg*K)".
            return String.Format("{0} J/(kg*K)", Value);
        }

        #endregion

        #region Vergleich

        public static int Compare(SpezifischeWärmekapazität l1, SpezifischeWärmekapazität l2)
        {
            // Values within 1 J/(kg*K) return 0 before any ordering is checked. Otherwise the
            // result is 1 or -1.
            if (l1 == l2)
                return 0;
            else if (l1 > l2)
                return 1;
            else
                return -1;
        }

        public int CompareTo(object value)
        {
            // Unboxing throws InvalidCastException for other types and NullReferenceException for
            // null.
            return Compare(this, (SpezifischeWärmekapazität)value);
        }


        public int CompareTo(SpezifischeWärmekapazität value)
        {
            return Compare(this, value);
        }

        #endregion

        #region Operatoren implementieren

        public static bool operator ==(SpezifischeWärmekapazität leftSide, SpezifischeWärmekapazität rightSide)
        {
            return leftSide.Equals(rightSide);
        }

        public static bool operator !=(SpezifischeWärmekapazität leftSide, SpezifischeWärmekapazität rightSide)
        {
            return !(leftSide == rightSide);
        }

        public static bool operator >(SpezifischeWärmekapazität leftSide, SpezifischeWärmekapazität rightSide)
        {
            // A gap larger than 1 J/(kg*K) is required, so 4186.5 > 4186 is false.
            return leftSide != rightSide && leftSide._value > rightSide._value;
        }

        public static bool operator >=(SpezifischeWärmekapazität leftSide, SpezifischeWärmekapazität rightSide)
        {
            return leftSide == rightSide || leftSide > rightSide;
        }

        public static bool operator <(SpezifischeWärmekapazität leftSide, SpezifischeWärmekapazität rightSide)
        {
            // Defined as the negation of >=, so any pair that is neither equal nor greater counts
            // as smaller.
            return !(leftSide >= rightSide);
        }

        public static bool operator <=(SpezifischeWärmekapazität leftSide, SpezifischeWärmekapazität rightSide)
        {
            return leftSide == rightSide || leftSide < rightSide;
        }

        public static SpezifischeWärmekapazität operator +(SpezifischeWärmekapazität leftSide, SpezifischeWärmekapazität rightSide)
        {
            return new SpezifischeWärmekapazität(leftSide._value + rightSide._value);
        }

        public static SpezifischeWärmekapazität operator -(SpezifischeWärmekapazität leftSide, SpezifischeWärmekapazität rightSide)
        {
            return new SpezifischeWärmekapazität(leftSide._value - rightSide._value);
        }

        public static SpezifischeWärmekapazität operator *(SpezifischeWärmekapazität leftSide, double value)
        {
            return new SpezifischeWärmekapazität(leftSide.Value * value);
        }

        public static SpezifischeWärmekapazität operator /(SpezifischeWärmekapazität leftSide, double value)
        {
            return new SpezifischeWärmekapazität(leftSide.Value / value);
        }

        public static double operator /(SpezifischeWärmekapazität leftSide, SpezifischeWärmekapazität rightSide)
        {
            // Dimensionless ratio. A zero divisor yields infinity or NaN.
            return leftSide._value / rightSide._value;
        }

        #endregion
    }
}
