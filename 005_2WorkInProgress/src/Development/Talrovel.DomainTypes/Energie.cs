using System;

namespace Talrovel.DomainTypes
{
	/// <summary>
	/// The value is in J. Equality allows an absolute 1 J, and the ordering operators and Compare
	/// all build on that equality.
	/// </summary>
	public struct Energie : IComparable
	{
		private double _value;
		private static readonly Energie _zero = new Energie(0.0);
		/// <summary>
		/// This is 1/3600000, the inverse of Faktor_KWh_To_Base. For example, 7200000 J reads as
		/// 2.0 kWh.
		/// </summary>
		internal const double Faktor_Base_To_KWh = 2.7777777777777776E-07d;
		/// <summary>
		/// 1 kWh is 3600000 J, so FromKWh(0.5) stores 1800000.
		/// </summary>
		internal const double Faktor_KWh_To_Base = 3600000.0;
		internal const double Tolerance = 1.0;

		public Energie(double energie)
		{
			this._value = energie;
		}

		/// <summary>
		/// Liefert die Null-Energie.
		/// </summary>
		public static Energie Zero
		{
			get
			{
				return _zero;
			}
		}

		/// <summary>
		/// Liefert oder setzt den Energie-Wert.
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
		/// Liefert oder setzt den Energie-Wert in [KWh]
		/// </summary>
		public double InKWh
		{
			get
			{
				return _value * Faktor_Base_To_KWh;
			}
			set
			{
				_value = value * Faktor_KWh_To_Base;
			}
		}


		/// <summary>
		/// Erzeugt einen Energie-Wert in [KWh]
		/// </summary>
		/// <param name="energieInKWh">Energie-Wert in [KWh]</param>
		/// <returns>Energie-Wert</returns>
		public static Energie FromKWh(double energieInKWh)
		{
			return new Energie(energieInKWh * Faktor_KWh_To_Base);
		}

		/// <summary>
		/// Ermittelt die Leistung aus der Energie und dem Zeitintervall.
		/// </summary>
		/// <param name="time">Zeitintervall</param>
		/// <returns>Leistung</returns>
		public Leistung GetLeistung(TimeSpan time)
		{
			// Divides the base value by TimeSpan.TotalSeconds. For example, 7200 J over one hour
			// gives 2.0. A TimeSpan.Zero gives infinity, or NaN for zero energy, and never throws.
			return new Leistung(this.Value / time.TotalSeconds);
		}

		/// <summary>
		/// Überprüft zwei Objekte auf Gleichheit
		/// </summary>
		/// <param name="obj">Objekt welches mit diesem Element verglichen werden soll</param>
		/// <returns>Liefert true wenn gleich, false bei unterschied</returns>
		public override bool Equals(object obj)
		{
			// Anything that is not a boxed Energie is unequal, including a boxed double that holds
			// the same number.
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}

			double d = ((Energie)obj).Value;
			// The tolerance is absolute, so 1000.0 J and 1000.9 J are equal. The relation is not
			// transitive across a chain of values each under 1 J apart.
			return Math.Abs(d - this.Value) <= Tolerance;
		}

		/// <summary>
		/// Liefert den Hash-Code für das Element.
		/// </summary>
		/// <returns>Hash-Code des Elementes</returns>
		public override int GetHashCode()
		{
			// Values within 1 J of each other must hash alike, so the hash is constant. Every
			// Energie then shares one bucket in a hashed collection.
			return 0;
		}

		/// <summary>
		/// Liefert eine textuelle Darstellung des Elementes.
		/// </summary>
		/// <returns>Textuelle Darstellung</returns>
		public override string ToString()
		{
			// Prints the base value in J, not kWh.
			return string.Format("{0} J", this.Value);
		}

		/// <summary>
		/// Vergleicht eine Energie-Wert1 mit einem Energie-Wert2.
		/// </summary>
		/// <param name="l1">Linker Wert</param>
		/// <param name="l2">Rechter Wert</param>
		/// <returns>Kleiner als 0: Der linke Wert ist kleiner als der rechte Wert.
		/// 0: Die Werte sind gleich. Größer als 0: Der linke Wert ist größer als der rechte Wert.</returns>
		public static int Compare(Energie l1, Energie l2)
		{
			// Returns 0 for values within 1 J, so a sort treats them as ties and their relative
			// order is not fixed.
			if (l1 == l2)
			{
				return 0;
			}
			return l1 > l2 ? 1 : -1;
		}

		/// <summary>
		/// Vergleicht diesen Energie-Wert mit einem anderen Energie-Wert <paramref name="value"/>.
		/// </summary>
		/// <param name="value">Anderer Wert</param>
		/// <returns>Besitzt eine Instanz, die kleiner als 0 ist, die Position des Elementes vor dem Andere. Riesiger als 0: Position danach.</returns>
		public int CompareTo(object value)
		{
			// Unboxing throws NullReferenceException for null and InvalidCastException for any
			// other type.
			return Compare(this, (Energie)value);
		}

		/// <summary>
		/// Vergleicht diesen Wert mit einem anderen Wert.
		/// </summary>
		/// <param name="value">Wert zum Vergleich</param>
		/// <returns>Kleiner als 0, dieser Wert ist kleiner als der Andere. Riesiger als 0, dieser Wert ist riesiger als der Andere, 0, diese Werte sind gleich.</returns>
		public int CompareTo(Energie value)
		{
			return Compare(this, value);
		}
		
		////////////////////////////////////////////////////////////////
		// Vergleichs-Operatoren
		////////////////////////////////////////////////////////////////

		/// <summary>
		/// Überprüft ob der rechte Energie-Wert dem linken Energie-Wert entspricht.
		/// </summary>
		/// <param name="leftSide">Linker Energie-Wert</param>
		/// <param name="rightSide">Rechter Energie-Wert</param>
		/// <returns>Einbohlzahl: true - Energie ist im Rahmen der Toleranz gleich. false - Energie ist nicht gleich.</returns>
		public static bool operator ==(Energie leftSide, Energie rightSide)
		{
			return (leftSide.Equals(rightSide));
		}
		/// <summary>
		/// Überprüft ob der rechte Energie-Wert nicht dem linken Energie-Wert entspricht.
		/// </summary>
		/// <param name="leftSide">Linker Energie-Wert</param>
		/// <param name="rightSide">Rechter Energie-Wert</param>
		/// <returns>Einbohlzahl: true - Energie ist nicht gleich. false - Energie ist im Rahmen der Toleranz gleich.</returns>
		public static bool operator !=(Energie leftSide, Energie rightSide)
		{
			return (!(leftSide == rightSide));
		}
		/// <summary>
		/// Überprüft ob der rechte Energie-Wert größer als der linken Energie-Wert ist.
		/// </summary>
		/// <param name="leftSide">Linker Energie-Wert</param>
		/// <param name="rightSide">Rechter Energie-Wert</param>
		/// <returns>Einbohlzahl: true - <paramref name="rightSide"/> ist kleiner. false - <paramref name="rightSide"/> ist größer.</returns>
		public static bool operator >(Energie leftSide, Energie rightSide)
		{
			// Greater only when the values differ by more than 1 J. For example, 1000.5 J is not
			// greater than 1000.0 J.
			return ((leftSide != rightSide) && (leftSide._value > rightSide._value));
		}
		/// <summary>
		/// Überprüft ob der rechte Energie-Wert größer oder gleich dem linken Energie-Wert ist.
		/// </summary>
		/// <param name="leftSide">Linker Energie-Wert</param>
		/// <param name="rightSide">Rechter Energie-Wert</param>
		/// <returns>Einbohlzahl: true - <paramref name="rightSide"/> ist kleiner oder gleich. false - <paramref name="rightSide"/> ist größer.</returns>
		public static bool operator >=(Energie leftSide, Energie rightSide)
		{
			return (leftSide == rightSide || leftSide > rightSide);
		}
		/// <summary>
		/// Überprüft ob der rechte Energie-Wert kleiner als der linken Energie-Wert ist.
		/// </summary>
		/// <param name="leftSide">Linker Energie-Wert</param>
		/// <param name="rightSide">Rechter Energie-Wert</param>
		/// <returns>Einbohlzahl: true - <paramref name="rightSide"/> ist größer. false - <paramref name="rightSide"/> ist kleiner oder gleich.</returns>
		public static bool operator <(Energie leftSide, Energie rightSide)
		{
			// Defined as the negation of >=, so < and >= always give opposite answers.
			return !(leftSide >= rightSide);
		}
		/// <summary>
		/// Überprüft ob der rechte Energie-Wert kleiner oder gleich dem linken Energie-Wert ist.
		/// </summary>
		/// <param name="leftSide">Linker Energie-Wert</param>
		/// <param name="rightSide">Rechter Energie-Wert</param>
		/// <returns>Einbohlzahl: true - <paramref name="rightSide"/> ist größer oder gleich. false - <paramref name="rightSide"/> ist kleiner.</returns>
		public static bool operator <=(Energie leftSide, Energie rightSide)
		{
			return (leftSide == rightSide || leftSide < rightSide);
		}

		/// <summary>
		/// Addiert den linken Energie-Wert und den rechten Energie-Wert.
		/// </summary>
		/// <param name="leftSide">Linker Energie-Wert</param>
		/// <param name="rightSide">Rechter Energie-Wert</param>
		/// <returns>Summe der beiden Energie-Werte</returns>
		public static Energie operator +(Energie leftSide, Energie rightSide)
		{
			return new Energie(leftSide._value + rightSide._value);
		}

		/// <summary>
		/// Subtrahiert den rechten Energie-Wert vom linken Energie-Wert.
		/// </summary>
		/// <param name="leftSide">Linker Energie-Wert</param>
		/// <param name="rightSide">Rechter Energie-Wert</param>
		/// <returns>Differenz der beiden Energie-Werte</returns>
		public static Energie operator -(Energie leftSide, Energie rightSide)
		{
			return new Energie(leftSide._value - rightSide._value);
		}

		/// <summary>
		/// Multipliziert den linken Energie-Wert mit dem rechten Wert.
		/// </summary>
		/// <param name="leftSide">Linker Energie-Wert</param>
		/// <param name="value">Rechter Wert</param>
		/// <returns>Multiplizierter Energie-Wert</returns>
		public static Energie operator *(Energie leftSide, double value)
		{
			return (new Energie(leftSide.Value * value));
		}

		/// <summary>
		/// Dividiert den linken Energie-Wert durch den rechten Wert.
		/// </summary>
		/// <param name="leftSide">Linker Energie-Wert</param>
		/// <param name="value">Rechter Wert</param>
		/// <returns>Dividierter Energie-Wert</returns>
		public static Energie operator /(Energie leftSide, double value)
		{
			// Dividing by 0.0 gives infinity or NaN and never throws.
			return (new Energie(leftSide.Value / value));
		}
		/// <summary>
		/// Dividiert den linken Energie-Wert durch den rechten Energie-Wert.
		/// </summary>
		/// <param name="leftSide">Linker Energie-Wert</param>
		/// <param name="rightSide">Rechter Energie-Wert</param>
		/// <returns>Division der beiden Energie-Werte</returns>
		public static double operator /(Energie leftSide, Energie rightSide)
		{
			// Returns a unitless ratio. For example, 7200000 J divided by 3600000 J is 2.0.
			return leftSide._value / rightSide._value;
		}
	}
}
