using System;


namespace Talrovel.DomainTypes
{
    /// <summary>
    /// Represents a mass flow value.
    /// </summary>
    public struct Massenstrom : IComparable
    {
        /// <summary>
        /// -Feldes für <see cref="Zero"/>.
        /// </summary>
        private static readonly Massenstrom _zero = new Massenstrom(0d);

        /// <summary>
        /// Mass flow in kg/s.
        /// </summary>
        private double _value;

        /// <summary>
        /// Base unit is kg/s. 120 kg/min times 1/60 gives 2 kg/s, and the inverse factor of 60
        /// turns 2 kg/s back into 120 kg/min.
        /// </summary>
        internal const double Faktor_KgProMin_To_Base = 1 / 60d; //In kg/min: 0,0167
        internal const double Faktor_Base_To_KgProMin = 1 / Faktor_KgProMin_To_Base;
        /// <summary>
        /// 7200 kg/h times 1/3600 gives 2 kg/s, and the inverse factor of 3600 turns 2 kg/s back
        /// into 7200 kg/h.
        /// </summary>
        internal const double Faktor_KgProH_To_Base = 1 / 3600d; //In kg/h: 0,000277
        internal const double Faktor_Base_To_KgProH = 1 / Faktor_KgProH_To_Base;

        /// <summary>
        /// One tenth of 1 kg/min expressed in kg/s: about 0.00167 kg/s, which is 0.1 kg/min or 6
        /// kg/h. Because it is a public const, its value is compiled into every caller that reads
        /// it.
        /// </summary>
        public const double Tolerance = Faktor_KgProMin_To_Base / 10d; //in kg oder Base

        /// <summary>
        /// Initializes an instance of <see cref="Massenstrom"/> with a value in kg/s.
        /// </summary>
        /// <param name="Massenstrom">massflow in kg/s</param>
        public Massenstrom(double Massenstrom)
        {
            // Expects kg/s. Use FromKgProMin or FromKgProH for other units. No range check is
            // made.
            _value = Massenstrom;
        }

        #region Static
        /// <summary>
        /// Represents the state where the value is 0kg/min.
        /// </summary>
        public static Massenstrom Zero
        {
            get { return _zero; }
        }

        #endregion

        #region Value, InX

        /// <summary>
        /// Mass flow in Basis, kg/s. 
        /// </summary>
        public double Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Mass flow in kg/h. 
        /// </summary>
        public double InKgProH
        {
            get { return _value * Faktor_Base_To_KgProH; }
            set { _value = value * Faktor_KgProH_To_Base; }
        }

        /// <summary>
        /// Mass flow in kg/min. 
        /// </summary>
        public double InKgProMin
        {
            get { return _value * Faktor_Base_To_KgProMin; }
            set { _value = value * Faktor_KgProMin_To_Base; }
        }

        #endregion

        #region Static factory methods

        /// <summary>
        /// Create a new instance of Massenstrom, a value in kg/min.
        /// </summary>
        /// <param name="massenstrom">massflow in kg/min</param>
        public static Massenstrom FromKgProMin(double massenstrom)
        {
            // 30 kg/min becomes 0.5 kg/s.
            return new Massenstrom(massenstrom * Faktor_KgProMin_To_Base);
        }

        /// <summary>
        /// Create a new instance of Massenstrom, a value in kg/h.
        /// </summary>
        /// <param name="massenstrom">massflow in kg/h</param>
        public static Massenstrom FromKgProH(double massenstrom)
        {
            // 1800 kg/h becomes 0.5 kg/s.
            return new Massenstrom(massenstrom * Faktor_KgProH_To_Base);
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
                Massenstrom value = (Massenstrom)obj;
                // Values up to about 0.00167 kg/s apart count as equal, so 1.0 kg/s and 1.001 kg/s
                // match.
                return Math.Abs(value.Value - Value) <= Tolerance;
            }
        }

        /// <summary>
        /// Returns the hash code of the instance.
        /// </summary>
        public override int GetHashCode()
        {
            // Equality uses a tolerance and is not transitive, so only a constant hash stays consistent with Equals.
            return 0;
        }

        /// <summary>
        /// Returns formatted string with interesting properties of the instance.
        /// </summary>
        public override string ToString()
        {
            // Prints kg/min even though Value is in kg/s: 0.5 kg/s appears as "30 kg/min".
            return string.Format("{0} kg/min", InKgProMin);
        }

        #endregion

        #region Vergleich

        /// <summary>
        /// Values within Tolerance return 0 before any ordering is checked.
        /// </summary>
        public static int Compare(Massenstrom l1, Massenstrom l2)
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
            return Compare(this, (Massenstrom)value);
        }


        public int CompareTo(Massenstrom value)
        {
            return Compare(this, value);
        }

        #endregion

        #region Operatoren implementieren

        public static bool operator ==(Massenstrom leftSide, Massenstrom rightSide)
        {
            return leftSide.Equals(rightSide);
        }

        public static bool operator !=(Massenstrom leftSide, Massenstrom rightSide)
        {
            return !(leftSide == rightSide);
        }

        public static bool operator >(Massenstrom leftSide, Massenstrom rightSide)
        {
            // A gap larger than Tolerance is required before one flow counts as greater.
            return leftSide != rightSide && leftSide._value > rightSide._value;
        }

        public static bool operator >=(Massenstrom leftSide, Massenstrom rightSide)
        {
            return leftSide == rightSide || leftSide > rightSide;
        }

        public static bool operator <(Massenstrom leftSide, Massenstrom rightSide)
        {
            return !(leftSide >= rightSide);
        }

        public static bool operator <=(Massenstrom leftSide, Massenstrom rightSide)
        {
            return leftSide == rightSide || leftSide < rightSide;
        }

        public static Massenstrom operator +(Massenstrom leftSide, Massenstrom rightSide)
        {
            return new Massenstrom(leftSide._value + rightSide._value);
        }

        public static Massenstrom operator -(Massenstrom leftSide, Massenstrom rightSide)
        {
            return new Massenstrom(leftSide._value - rightSide._value);
        }

        public static Massenstrom operator *(Massenstrom leftSide, double value)
        {
            return new Massenstrom(leftSide.Value * value);
        }

        public static Massenstrom operator /(Massenstrom leftSide, double value)
        {
            return new Massenstrom(leftSide.Value / value);
        }

        public static double operator /(Massenstrom leftSide, Massenstrom rightSide)
        {
            // Dimensionless ratio of the kg/s values. A zero divisor yields infinity or NaN.
            return leftSide._value / rightSide._value;
        }

        public static Volumenstrom operator /(Massenstrom leftSide, Dichte rightSide)
        {
            // Divides the raw base values with no unit conversion, so the unit of the Volumenstrom
            // follows from the unit of Dichte.Value. A zero density yields infinity or NaN.
            return new Volumenstrom(leftSide._value / rightSide.Value);
        }

        #endregion
    }
}
