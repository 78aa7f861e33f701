using System;

namespace Talrovel.DomainTypes
{
	/// <summary>
	/// Represents the flow coefficient in [m³/h]
	/// </summary>
	public struct KvWert : IComparable
	{
		/// <summary>
		/// Built through the initializer, not the constructor, because _value already holds the
		/// base unit and needs no conversion.
		/// </summary>
		private static readonly KvWert _zero = new KvWert { _value = 0.0 };
		/// <summary>
		/// Faktor to convert m³/h to base value (s)
		/// </summary>
		internal const double Faktor_M3ProH_To_Base = 1.0 / 3600.0;
		/// <summary>
		/// Faktor to convert base value (s) to m³/h
		/// </summary>
		internal const double Faktor_Base_To_M3ProH = 3600.0;
		private double _value;

		/// <summary>
		/// Returns the flow coefficient zero
		/// </summary>
		public static KvWert Zero
		{
			get
			{
				return _zero;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="KvWert"/> struct.
		/// </summary>
		/// <param name="kvWertInM3ProH">The kv wert in m3 pro h.</param>
		public KvWert(double kvWertInM3ProH)
		{
			// The constructor takes m³/h and stores m³/s: 7.2 m³/h becomes 0.002.
			_value = kvWertInM3ProH * Faktor_M3ProH_To_Base;
		}

		/// <summary>
		/// Reads and writes the stored base value in m³/s directly, so new KvWert(x) and new KvWert
		/// { Value = x } differ by a factor of 3600.
		/// </summary>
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
		/// Creates a new <see cref="KvWert"/> by a [value]/[m³/h]
		/// </summary>
		/// <param name="kvWert">Kv-Wert in [m³/h]</param>
		public static KvWert FromM3ProH(double kvWert)
		{
			return new KvWert { _value = kvWert * Faktor_M3ProH_To_Base };
		}

		/// <summary>
		/// Creates a new <see cref="KvWert"/> by a [value]/[l/h]
		/// </summary>
		/// <param name="kvWert">Kv-Wert in [l/h]</param>
		public static KvWert FromLiterProH(double kvWert)
		{
			// Litres are divided by 1000 to reach m³ first: 3600 l/h is 3.6 m³/h and is stored as
			// 0.001.
			return new KvWert { _value = kvWert * Faktor_M3ProH_To_Base / 1000.0 };
		}

		/// <summary>
		/// Gets/sets the flow coefficient in [m³/h].
		/// </summary>
		/// <value>The flow coefficient in [m³/h].</value>
		public double InM3ProH
		{
			get
			{
				return _value * Faktor_Base_To_M3ProH;
			}
			set
			{
				_value = value * Faktor_M3ProH_To_Base;
			}
		}

		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
		/// <returns>
		/// <c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			// The tolerance applies to the base value in m³/s, not to m³/h. Only another boxed
			// KvWert can be equal; any other type returns false.
			return Math.Abs(((KvWert)obj).Value - Value) <= 1.6666666666666668E-07;
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
		public override int GetHashCode()
		{
			// The constant hash lets values that are equal within tolerance also hash alike.
			return 0;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// Prints the base value with the unit m³/s, not the m³/h given to the constructor.
			return string.Format("{0} m³/s", Value);
		}

		/// <summary>
		/// Compares the specified l1.
		/// </summary>
		/// <param name="l1">The l1.</param>
		/// <param name="l2">The l2.</param>
		/// <returns></returns>
		public static int Compare(KvWert l1, KvWert l2)
		{
			if (l1 == l2)
			{
				return 0;
			}
			return l1 > l2 ? 1 : -1;
		}

		#region IComparable Member
		/// <summary>
		/// Vergleicht diesen Kv-Wert mit einem anderen Kv-Wert <paramref name="value"/>.
		/// </summary>
		/// <param name="value">Anderer Wert</param>
		/// <returns>Besitzt eine Instanz, die kleiner als 0 ist, die Position des Elementes vor dem Andere. Liefert 0, wenn beide gleich sind sonst Position danach.</returns>
		public int CompareTo(object value)
		{
			// Unboxing throws for null or for any boxed type other than KvWert.
			return Compare(this, (KvWert)value);
		}

		/// <summary>
		/// Vergleicht diesen Wert mit einem anderen Wert.
		/// </summary>
		/// <param name="value">Wert zum Vergleich</param>
		/// <returns>Kleiner als 0, dieser Wert ist kleiner als der Andere. Liefert 0, wenn beide gleich sind sonst Position danach.</returns>
		public int CompareTo(KvWert value)
		{
			return Compare(this, value);
		}
		#endregion

		////////////////////////////////////////////////////////////////
		// Vergleichs-Operatoren
		////////////////////////////////////////////////////////////////

		/// <summary>
		/// Überprüft ob der rechte Kv-Wert dem linken Kv-Wert entspricht.
		/// </summary>
		/// <param name="leftSide">The left side.</param>
		/// <param name="rightSide">The right side.</param>
		/// <returns>Einbohlzahl: true - Kv-Wert ist im Rahmen der Toleranz gleich. false - Kv-Wert ist nicht gleich.</returns>
		public static bool operator ==(KvWert leftSide, KvWert rightSide)
		{
			return leftSide.Equals(rightSide);
		}

		/// <summary>
		/// Überprüft ob der rechte Kv-Wert nicht dem linken Kv-Wert entspricht.
		/// </summary>
		/// <param name="leftSide">The left side.</param>
		/// <param name="rightSide">The right side.</param>
		/// <returns>Einbohlzahl: true - Kv-Wert ist nicht gleich. false - Kv-Wert ist im Rahmen der Toleranz gleich.</returns>
		public static bool operator !=(KvWert leftSide, KvWert rightSide)
		{
			return !(leftSide == rightSide);
		}

		/// <summary>
		/// Überprüft ob der rechte Kv-Wert größer als der linken Kv-Wert ist.
		/// </summary>
		/// <param name="leftSide">The left side.</param>
		/// <param name="rightSide">The right side.</param>
		/// <returns>Einbohlzahl: true - <paramref name="rightSide"/> ist kleiner. false - <paramref name="rightSide"/> ist größer.</returns>
		public static bool operator >(KvWert leftSide, KvWert rightSide)
		{
			// Values inside the tolerance are never greater, so >, == and < stay mutually
			// exclusive.
			return leftSide != rightSide && leftSide._value > rightSide._value;
		}

		/// <summary>
		/// Überprüft ob der rechte Kv-Wert größer oder gleich dem linken Kv-Wert ist.
		/// </summary>
		/// <param name="leftSide">The left side.</param>
		/// <param name="rightSide">The right side.</param>
		/// <returns>Einbohlzahl: true - <paramref name="rightSide"/> ist kleiner oder gleich. false - <paramref name="rightSide"/> ist größer.</returns>
		public static bool operator >=(KvWert leftSide, KvWert rightSide)
		{
			return leftSide == rightSide || leftSide > rightSide;
		}

		/// <summary>
		/// Überprüft ob der rechte Kv-Wert kleiner als der linken Kv-Wert ist.
		/// </summary>
		/// <param name="leftSide">The left side.</param>
		/// <param name="rightSide">The right side.</param>
		/// <returns>Einbohlzahl: true - <paramref name="rightSide"/> ist größer. false - <paramref name="rightSide"/> ist kleiner oder gleich.</returns>
		public static bool operator <(KvWert leftSide, KvWert rightSide)
		{
			// Defined as the negation of >=, so it excludes values that are equal within
			// tolerance.
			return !(leftSide >= rightSide);
		}

		/// <summary>
		/// Überprüft ob der rechte Kv-Wert kleiner oder gleich dem linken Kv-Wert ist.
		/// </summary>
		/// <param name="leftSide">The left side.</param>
		/// <param name="rightSide">The right side.</param>
		/// <returns>Einbohlzahl: true - <paramref name="rightSide"/> ist größer oder gleich. false - <paramref name="rightSide"/> ist kleiner.</returns>
		public static bool operator <=(KvWert leftSide, KvWert rightSide)
		{
			return leftSide == rightSide || leftSide < rightSide;
		}

		/// <summary>
		/// Addiert den linken Kv-Wert und den rechten Kv-Wert.
		/// </summary>
		/// <param name="leftSide">The left side.</param>
		/// <param name="rightSide">The right side.</param>
		/// <returns>
		/// Summe der beiden Kv-Werte
		/// </returns>
		public static KvWert operator +(KvWert leftSide, KvWert rightSide)
		{
			// The operators write _value directly; going through the constructor would divide the
			// already converted value by 3600 again.
			return new KvWert { _value = leftSide._value + rightSide._value };
		}

		/// <summary>
		/// Subtrahiert den rechten Kv-Wert vom linken Kv-Wert.
		/// </summary>
		/// <param name="leftSide">The left side.</param>
		/// <param name="rightSide">The right side.</param>
		/// <returns>
		/// Differenz der beiden Kv-Werte
		/// </returns>
		public static KvWert operator -(KvWert leftSide, KvWert rightSide)
		{
			return new KvWert { _value = leftSide._value - rightSide._value };
		}

		/// <summary>
		/// Multipliziert den linken Kv-Wert mit dem rechten Wert.
		/// </summary>
		/// <param name="leftSide">The left side.</param>
		/// <param name="value">The value.</param>
		/// <returns>Multiplizierter Kv-Wert</returns>
		public static KvWert operator *(KvWert leftSide, double value)
		{
			return new KvWert { _value = leftSide.Value * value };
		}

		/// <summary>
		/// Dividiert den linken Kv-Wert durch den rechten Wert.
		/// </summary>
		/// <param name="leftSide">The left side.</param>
		/// <param name="value">The value.</param>
		/// <returns>Dividierter Kv-Wert</returns>
		public static KvWert operator /(KvWert leftSide, double value)
		{
			// Division by zero follows double rules and yields infinity or NaN rather than an
			// exception.
			return new KvWert { _value = leftSide.Value / value };
		}

		/// <summary>
		/// Divides the specified right side.
		/// </summary>
		/// <param name="leftSide">The left side.</param>
		/// <param name="rightSide">The right side.</param>
		/// <returns>Division der beiden Kv-Werte</returns>
		public static double operator /(KvWert leftSide, KvWert rightSide)
		{
			// Returns a plain ratio in which the unit cancels: 0.002 / 0.001 gives 2.
			return leftSide._value / rightSide._value;
		}
	}
}
