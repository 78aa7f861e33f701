/*
 * Holds a pressure as one mutable double in pascals (1 bar = 100000, 1 hPa = 100) and converts to
 * and from bar and hPa at the edges. Equality allows a difference of up to 1 Pa. Compare, both
 * CompareTo overloads and every ordering operator are built on that == so they agree: values
 * within tolerance compare as 0 and are neither < nor >.
 */
using System;
using System.ComponentModel;
using Talrovel.DomainTypes.TypeConverters;

namespace Talrovel.DomainTypes
{
	/// <summary>
	/// Represents a pressure value.
	/// </summary>
	[TypeConverter(typeof(DruckConverter))]
	public struct Druck : IComparable
	{
		/// <summary>
		/// Bar and base differ by 10^5, so FromBar(1.5) stores 150000 and InBar reads it back as
		/// 1.5.
		/// </summary>
		internal const double Faktor_Bar_To_Base = 100000.0;
		internal const double Faktor_Base_To_Bar = 0.000010;
		/// <summary>
		/// hPa and base differ by 100, so FromHPa(1013) stores 101300.
		/// </summary>
		internal const double Faktor_Base_To_HPa = 0.01;
		internal const double Faktor_HPa_To_Base = 100.0;

		private static readonly Druck _zero = new Druck(0.0);
		private double _value;
		/// <summary>
		/// Absolute tolerance in the base unit, so pressures 0.01 hPa apart count as equal.
		/// </summary>
		private const double Tolerance = 1.0;

		/// <summary>
		/// Returns a pressure value with zero as value.
		/// </summary>
		public static Druck Zero
		{
			get
			{
				return _zero;
			}
		}

		/// <summary>
		/// Gets/sets the pressure value in [bar]
		/// </summary>
		public double InBar
		{
			get
			{
				return _value * Faktor_Base_To_Bar;
			}
			set
			{
				_value = value * Faktor_Bar_To_Base;
			}
		}

		/// <summary>
		/// Gets/sets the pressure vlaue in [hPa]
		/// </summary>
		public double InHPa
		{
			get
			{
				return _value * Faktor_Base_To_HPa;
			}
			set
			{
				_value = value * Faktor_HPa_To_Base;
			}
		}

		public double Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
		}

		/// <summary>
		/// Checks tolerance equality first, so only a real difference reaches &gt;; the result is
		/// 1, 0 or -1.
		/// </summary>
		public static int Compare(Druck l1, Druck l2)
		{
			if (l1 == l2)
			{
				return 0;
			}
			return l1 > l2 ? 1 : -1;
		}

		/// <summary>
		/// Creates a pressure value in [bar]
		/// </summary>
		/// <param name="druckInBar">Pressure value in [bar] </param>
		public static Druck FromBar(double druckInBar)
		{
			// Converts to the base unit once here, so every stored value is in pascals.
			return new Druck(druckInBar * Faktor_Bar_To_Base);
		}

		/// <summary>
		/// Creates a pressure vlaue in [hPa]
		/// </summary>
		/// <param name="druckInHPa">Pressure value in [hPa]</param>
		public static Druck FromHPa(double druckInHPa)
		{
			return new Druck(druckInHPa * Faktor_HPa_To_Base);
		}

		public static bool operator !=(Druck leftSide, Druck rightSide)
		{
			return !(leftSide == rightSide);
		}

		public static Druck operator *(Druck leftSide, double value)
		{
			return (new Druck(leftSide.Value * value));
		}

		public static Druck operator +(Druck leftSide, Druck rightSide)
		{
			return new Druck(leftSide._value + rightSide._value);
		}

		public static Druck operator -(Druck leftSide, Druck rightSide)
		{
			return new Druck(leftSide._value - rightSide._value);
		}

		/// <summary>
		/// Returns a plain ratio. A zero divisor yields infinity or NaN, as double division does,
		/// not an exception.
		/// </summary>
		public static double operator /(Druck leftSide, Druck rightSide)
		{
			return leftSide._value / rightSide._value;
		}

		public static Druck operator /(Druck leftSide, double value)
		{
			return (new Druck(leftSide.Value / value));
		}

		/// <summary>
		/// Defined as the negation of &gt;=, so for 100000 and 100000.5 both &lt; and &gt; are
		/// false while == is true.
		/// </summary>
		public static bool operator <(Druck leftSide, Druck rightSide)
		{
			return !(leftSide >= rightSide);
		}

		public static bool operator <=(Druck leftSide, Druck rightSide)
		{
			return (leftSide == rightSide) || (leftSide < rightSide);
		}

		public static bool operator ==(Druck leftSide, Druck rightSide)
		{
			return leftSide.Equals(rightSide);
		}

		/// <summary>
		/// The != guard keeps &gt; false inside the tolerance band even when the raw doubles
		/// differ.
		/// </summary>
		public static bool operator >(Druck leftSide, Druck rightSide)
		{
			return ((leftSide != rightSide) && (leftSide._value > rightSide._value));
		}

		public static bool operator >=(Druck leftSide, Druck rightSide)
		{
			return (leftSide == rightSide || leftSide > rightSide);
		}

		public int CompareTo(Druck value)
		{
			return Compare(this, value);
		}

		/// <summary>
		/// Unboxes the argument, so a null or a boxed value of another type throws instead of
		/// returning a result.
		/// </summary>
		public int CompareTo(object value)
		{
			return Compare(this, (Druck)value);
		}

		public Druck(double druck)
		{
			this._value = druck;
		}

		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			// A NaN on either side fails this test, so a NaN pressure equals nothing, itself
			// included.
			return (Math.Abs(((Druck)obj).Value - Value) <= Tolerance);
		}

		public override int GetHashCode()
		{
			// A constant hash keeps any two values that Equals accepts on the same hash code.
			return 0;
		}

		public override string ToString()
		{
			// Prints in hPa, not in the stored unit, so 101300 shows as 1013 hPa.
			return string.Format("{0} hPa", InHPa);
		}
	}
}
