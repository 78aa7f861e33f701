using System;

namespace Talrovel.DomainTypes
{
    /// <summary>
    /// Represents the physical property of mass.
    /// </summary>
    public struct Masse : IComparable
    {
        /// <summary>
        /// -Feldes für <see cref="Zero"/>.
        /// </summary>
        private static readonly Masse _zero = new Masse(0);

        /// <summary>
        /// Base unit is kg. The value is stored exactly as passed in: negative, NaN and infinite
        /// values are kept.
        /// </summary>
        private double _value;

        /// <summary>
        /// 2.5 kg reads back as 2500 through InGr, and the reverse factor of 0.001 turns 2500 g
        /// back into 2.5 kg.
        /// </summary>
        internal const double Faktor_Base_To_Gr = 1000;
        internal const double Faktor_Gr_To_Base = 1 / Faktor_Base_To_Gr;

        /// <summary>
        /// Equality window of 1/1000 kg, i.e. 1 g. 1.0005 kg and 1.0 kg count as equal, while 1.002
        /// kg and 1.0 kg do not.
        /// </summary>
        private const double Tolerance = 1 / Faktor_Base_To_Gr; //in kg oder Base

        /// <summary>
        /// Initializes an instance of Masse with a value in kg.
        /// </summary>
        /// <param name="masse">The mass in kg.</param>
        public Masse(double masse)
        {
            _value = masse;
        }

        #region Static

        /// <summary>
        /// Represents the state where the value is 0.
        /// </summary>
        public static Masse Zero
        {
            get { return _zero; }
        }

        #endregion

        #region Value, InX

        /// <summary>
        /// Mass in Basis, Kilogram(-kraft)]. 
        /// No exceptions when setting value.
        /// </summary>
        public double Value
        {
            get { return _value; }
            set { _value = value; }
        }


        /// <summary>
        /// Mass in Gramm (-kraft). 
        /// </summary>
        public double InGr
        {
            get { return _value * Faktor_Base_To_Gr; }
            set { _value = value * Faktor_Gr_To_Base; }
        }

        #endregion

        #region Static factory methods

        /// <summary>
        /// Create a new instance of Masse, a value in Gramm.
        /// </summary>
        /// <param name="masseInGr">Mass in Gramm (-kraft)</param>
        public static Masse From_Gr_To_Base(double masseInGr)
        {
            // 250 g times 0.001 gives 0.25 kg.
            return new Masse(masseInGr * Faktor_Gr_To_Base);
        }

        #endregion

        #region Equals, GetHashCode, ToString

        /// <summary>
        /// Returns true if the passed object and the current instance are equal. 
        /// </summary>
        /// <param name="obj">Object to compare</param>
        public override bool Equals(object obj)
        {
            // A boxed value of any other type is never equal, even another unit struct holding the
            // same number.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                Masse value = (Masse)obj;
                return Math.Abs(value.Value - Value) <= Tolerance;
            }
        }

        /// <summary>
        /// Returns the hash code of the instance.
        /// </summary>
        public override int GetHashCode()
        {
            // Equality uses a tolerance, so equal instances must share one hash code.
            return 0;
        }

        /// <summary>
        /// Returns formatted string with interesting properties of the instance.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} kg", Value);
        }

        #endregion

        #region Vergleich

        /// <summary>
        /// Equality is tested first, so two values within Tolerance compare as 0 even though their
        /// raw numbers differ. Otherwise the result is 1 or -1.
        /// </summary>
        public static int Compare(Masse l1, Masse l2)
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
            // Unboxing throws InvalidCastException for a non-Masse argument and
            // NullReferenceException for null.
            return Compare(this, (Masse)value);
        }


        public int CompareTo(Masse value)
        {
            return Compare(this, value);
        }

        #endregion

        #region Operatoren implementieren

        public static bool operator ==(Masse leftSide, Masse rightSide)
        {
            return leftSide.Equals(rightSide);
        }

        public static bool operator !=(Masse leftSide, Masse rightSide)
        {
            return !(leftSide == rightSide);
        }

        public static bool operator >(Masse leftSide, Masse rightSide)
        {
            // A gap larger than Tolerance is required, so 1.0005 kg > 1.0 kg is false.
            return leftSide != rightSide && leftSide._value > rightSide._value;
        }

        public static bool operator >=(Masse leftSide, Masse rightSide)
        {
            return leftSide == rightSide || leftSide > rightSide;
        }

        public static bool operator <(Masse leftSide, Masse rightSide)
        {
            // Defined as the negation of >=, so it is also true when either value is NaN, since
            // NaN is neither equal nor greater.
            return !(leftSide >= rightSide);
        }

        public static bool operator <=(Masse leftSide, Masse rightSide)
        {
            return leftSide == rightSide || leftSide < rightSide;
        }

        public static Masse operator +(Masse leftSide, Masse rightSide)
        {
            return new Masse(leftSide._value + rightSide._value);
        }

        public static Masse operator -(Masse leftSide, Masse rightSide)
        {
            return new Masse(leftSide._value - rightSide._value);
        }

        public static Masse operator *(Masse leftSide, double value)
        {
            return new Masse(leftSide.Value * value);
        }

        public static Masse operator /(Masse leftSide, double value)
        {
            return new Masse(leftSide.Value / value);
        }

        /// <summary>
        /// Dimensionless ratio of the two kg values. A zero divisor yields infinity or NaN rather
        /// than an exception.
        /// </summary>
        public static double operator /(Masse leftSide, Masse rightSide)
        {
            return leftSide._value / rightSide._value;
        }

        #endregion
    }
}
