using System;

namespace Talrovel.DomainTypes
{
    /// <summary>
    /// Represents the physical property of <see cref="RWert"/>.
    /// </summary>
    public struct RWert : IComparable
    {
        /// <summary>
        /// Backing-Feldes für<see cref="Zero"/>.
        /// </summary>
        private static readonly RWert _zero = new RWert(0d);

        /// <summary>
        /// <see cref="RWert"/> in [Pa/m].
        /// </summary>
        private double _value;

        /// <summary>
        /// Base unit is Pa/m. 250 Pa/m reads as 2.5 hPa/m, and the inverse factor of 100 turns 2.5
        /// hPa/m back into 250 Pa/m.
        /// </summary>
        internal const double Faktor_Base_To_HPaProM = 1 / 100d;
        internal const double Faktor_HPaProM_To_Base = 1 / Faktor_Base_To_HPaProM;

        /// <summary>
        /// Equality window of 1 Pa/m, i.e. 0.01 hPa/m.
        /// </summary>
        private const double Tolerance = 1; //; in Pa/m.


        /// <summary>
        /// Initializes an instance of <see cref="RWert"/> with a value in [Pa/m].
        /// </summary>
        /// <param name="rWert">The pressure loss in [Pa/m].</param>
        public RWert(double rWert)
        {
            // Expects Pa/m. The value is stored without a range check.
            _value = rWert;
        }

        #region Static

        /// <summary>
        /// Represents the state where the value is 0.
        /// </summary>
        public static RWert Zero
        {
            get { return _zero; }
        }

        #endregion

        #region Value, InX

        /// <summary>
        /// Pressure loss of the constant term of a pipe in [Pa/m]. 
        /// </summary>
        public double Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Pressure loss of the constant term of a pipe in [hPa/m]. 
        /// </summary>
        public double InHPaProM
        {
            get { return _value * Faktor_Base_To_HPaProM; }
            set { _value = value * Faktor_HPaProM_To_Base; }
        }

        #endregion

        #region Static factory methods

        /// <summary>
        /// Create a new instance of <see cref="RWert"/>, a value in [hPa/m].
        /// </summary>
        /// <param name="rWertInHPaProM">The pressure loss in [hPa/m].</param>
        public static RWert FromHPaProM(double rWertInHPaProM)
        {
            // 3 hPa/m becomes 300 Pa/m.
            return new RWert(rWertInHPaProM * Faktor_HPaProM_To_Base);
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
                RWert value = (RWert)obj;
                // 100.8 Pa/m and 100 Pa/m count as equal, while 101.5 Pa/m and 100 Pa/m do not.
                return Math.Abs(value.Value - Value) <= Tolerance;
            }
        }

        /// <summary>
        /// Returns the hash code of the instance.
        /// </summary>
        public override int GetHashCode()
        {
            // Equality is tolerance-based, so equal instances must share one hash code.
            return 0;
        }

        /// <summary>
        /// Returns formatted string with interesting properties of the instance.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} Pa/m", Value);
        }

        #endregion

        #region Vergleich

        /// <summary>
        /// Values within 1 Pa/m of each other return 0. Otherwise the result is 1 or -1.
        /// </summary>
        public static int Compare(RWert l1, RWert l2)
        {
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
            return Compare(this, (RWert)value);
        }


        public int CompareTo(RWert value)
        {
            return Compare(this, value);
        }

        #endregion

        #region Operatoren implementieren

        public static bool operator ==(RWert leftSide, RWert rightSide)
        {
            return leftSide.Equals(rightSide);
        }

        public static bool operator !=(RWert leftSide, RWert rightSide)
        {
            return !(leftSide == rightSide);
        }

        public static bool operator >(RWert leftSide, RWert rightSide)
        {
            // A gap larger than 1 Pa/m is required before one value counts as greater.
            return leftSide != rightSide && leftSide._value > rightSide._value;
        }

        public static bool operator >=(RWert leftSide, RWert rightSide)
        {
            return leftSide == rightSide || leftSide > rightSide;
        }

        public static bool operator <(RWert leftSide, RWert rightSide)
        {
            return !(leftSide >= rightSide);
        }

        public static bool operator <=(RWert leftSide, RWert rightSide)
        {
            return leftSide == rightSide || leftSide < rightSide;
        }

        public static RWert operator +(RWert leftSide, RWert rightSide)
        {
            return new RWert(leftSide._value + rightSide._value);
        }

        public static RWert operator -(RWert leftSide, RWert rightSide)
        {
            return new RWert(leftSide._value - rightSide._value);
        }

        public static RWert operator *(RWert leftSide, double value)
        {
            return new RWert(leftSide.Value * value);
        }

        public static RWert operator /(RWert leftSide, double value)
        {
            return new RWert(leftSide.Value / value);
        }

        public static double operator /(RWert leftSide, RWert rightSide)
        {
            // Dimensionless ratio. A zero divisor yields infinity or NaN.
            return leftSide._value / rightSide._value;
        }

        #endregion
    }
}
