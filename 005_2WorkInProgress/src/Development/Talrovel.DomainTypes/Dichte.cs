using System;

namespace Talrovel.DomainTypes
{
	/// <summary>
	/// Dichte (kg/m³)
	/// </summary>
	public struct Dichte : IComparable
	{
		/// <summary>
		/// The value is held in kg/m³. 1 kg/l equals 1000 kg/m³, so 998 kg/m³ reads as 0.998 kg/l.
		/// </summary>
		internal const double Faktor_Base_To_KgProLtr = 0.001;
		internal const double Faktor_KgProLtr_To_Base = 1000.0;
		/// <summary>
		/// Zero hands out a copy of this struct, so setting Value on the result never changes the
		/// shared zero.
		/// </summary>
		private static readonly Dichte _zero = new Dichte(0.0);
		private double _value;
		/// <summary>
		/// Tolerance-Wert beeinflusst die Gleichheit.
		/// </summary>
		public const double Tolerance = 0.001;

		/// <summary>
		/// Initialisiert den Dichte-Wert.
		/// </summary>
		/// <param name="dichte">Wert in [kg/m³]</param>
		public Dichte(double dichte)
		{			
			this._value = dichte;
		}

		/// <summary>
		/// Liefert den Nullwert (kg/m³)
		/// </summary>
		public static Dichte Zero
		{
			get
			{
				return _zero;
			}
		}

		/// <summary>
		/// Liefert/Erzeugt den Dichte-Wert in [kg/m³].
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
		/// Liefert/Erzeugt den Dichte-Wert in [kg/l].
		/// </summary>
		public double InKgProLtr
		{
			get
			{
				return _value * Faktor_Base_To_KgProLtr;
			}
			set
			{
				_value = value * Faktor_KgProLtr_To_Base;
			}
		}

		/// <summary>
		/// Erzeugt einen Dichte-Wert in kg/m³
		/// </summary>
		/// <param name="dichteInKgProM3">Dichte in kg/m³</param>
		public static Dichte FromKgProM3(double dichteInKgProM3)
		{
			return new Dichte(dichteInKgProM3);
		}

		/// <summary>
		/// Erzeugt einen Dichte-Wert in kg/ltr
		/// </summary>
		/// <param name="dichteInKgProLtr">Dichte in kg/l</param>
		public static Dichte FromKgProLtr(double dichteInKgProLtr)
		{
			// For example, FromKgProLtr(1.2) stores 1200 kg/m³.
			return new Dichte(dichteInKgProLtr * Faktor_KgProLtr_To_Base);
		}

		/// <summary>
		/// Überprüft zwei Objekte auf Gleichheit
		/// </summary>
		/// <param name="obj">Objekt welches mit diesem Element verglichen werden soll</param>
		/// <returns>Liefert true wenn gleich, false bei unterschied</returns>
		public override bool Equals(object obj)
		{
			// Anything that is not a boxed Dichte is unequal, including a boxed double that holds
			// the same number.
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}

			double d = ((Dichte)obj).Value;
			// The tolerance is absolute, so 1000.0 and 1000.0009 are equal. The relation is not
			// transitive: 0 equals 0.0008, and 0.0008 equals 0.0016, but 0 does not equal 0.0016.
			return Math.Abs(d - Value) <= Tolerance;
		}

		/// <summary>
		/// Liefert den Hash-Code für das Element.
		/// </summary>
		/// <returns>Hash-Code des Elementes</returns>
		public override int GetHashCode()
		{
			// Values that are equal within tolerance must hash alike, and a chain of such values
			// can link any two numbers, so the hash is constant. As a result, every Dichte falls
			// into one bucket of a hashed collection.
			return 0;
		}

		/// <summary>
		/// Liefert eine textuelle Darstellung des Elementes.
		/// </summary>
		/// <returns>Textuelle Darstellung</returns>
		public override string ToString()
		{
			return string.Format("{0} kg/m³", Value);
		}

		/// <summary>
		/// Vergleicht ein Dichte-Wert1 mit einem Dichte-Wert2.
		/// </summary>
		/// <param name="l1">Linker Wert</param>
		/// <param name="l2">Rechter Wert</param>
		/// <returns>Kleiner als 0: Der linke Wert ist kleiner als der rechte Wert.
		/// 0: Die Werte sind gleich. Größer als 0: Der linke Wert ist größer als der rechte Wert.</returns>
		public static int Compare(Dichte l1, Dichte l2)
		{
			// Returns 0 for values within Tolerance, so sorting treats near-equal densities as
			// ties.
			if (l1 == l2)
			{
				return 0;
			}
			return l1 > l2 ? 1 : -1;
		}

		/// <summary>
		/// Vergleicht diesen Dichte-Wert mit einem anderen Dichte-Wert <paramref name="value"/>.
		/// </summary>
		/// <param name="value">Anderer Wert</param>
		/// <returns>Besitzt eine Instanz, die kleiner als 0 ist, die Position des Elementes vor dem Andere. Riesiger als 0: Position danach.</returns>
		public int CompareTo(object value)
		{
			// Unboxing throws NullReferenceException for null and InvalidCastException for any
			// other type.
			return Compare(this, (Dichte)value);
		}

		/// <summary>
		/// Vergleicht diesen Wert mit einem anderen Wert.
		/// </summary>
		/// <param name="value">Wert zum Vergleich</param>
		/// <returns>Kleiner als 0, dieser Wert ist kleiner als der Andere. Riesiger als 0, dieser Wert ist riesiger als der Andere, 0, diese Werte sind gleich.</returns>
		public int CompareTo(Dichte value)
		{
			return Compare(this, value);
		}

		////////////////////////////////////////////////////////////////
		// Vergleichs-Operatoren
		////////////////////////////////////////////////////////////////

		/// <summary>
		/// Überprüft ob der rechte Dichte-Wert dem linken Dichte-Wert entspricht.
		/// </summary>
		/// <param name="leftSide">Linker Dichte-Wert</param>
		/// <param name="rightSide">Rechter Dichte-Wert</param>
		/// <returns>Einbohlzahl: true - Dichte ist im Rahmen der Toleranz gleich. false - Dichte ist nicht gleich.</returns>
		public static bool operator ==(Dichte leftSide, Dichte rightSide)
		{
			// Applies the same absolute rule as Equals without boxing. The two must stay in step,
			// because Compare and the ordering operators are built on ==.
			return Math.Abs(leftSide.Value - rightSide.Value) <= Tolerance;
		}

		/// <summary>
		/// Überprüft ob der rechte Dichte-Wert nicht dem linken Dichte-Wert entspricht.
		/// </summary>
		/// <param name="leftSide">Linker Dichte-Wert</param>
		/// <param name="rightSide">Rechter Dichte-Wert</param>
		/// <returns>Einbohlzahl: true - Dichte ist nicht gleich. false - Dichte ist im Rahmen der Toleranz gleich.</returns>
		public static bool operator !=(Dichte leftSide, Dichte rightSide)
		{
			return !(leftSide == rightSide);
		}

		/// <summary>
		/// Überprüft ob der rechte Dichte-Wert größer als der linken Dichte-Wert ist.
		/// </summary>
		/// <param name="leftSide">Linker Dichte-Wert</param>
		/// <param name="rightSide">Rechter Dichte-Wert</param>
		/// <returns>Einbohlzahl: true - <paramref name="rightSide"/> ist kleiner. false - <paramref name="rightSide"/> ist größer.</returns>
		public static bool operator >(Dichte leftSide, Dichte rightSide)
		{
			// Greater only when the values differ by more than Tolerance. For example, 1000.0005
			// is not greater than 1000.0.
			return leftSide != rightSide && leftSide._value > rightSide._value;
		}

		/// <summary>
		/// Überprüft ob der rechte Dichte-Wert größer oder gleich dem linken Dichte-Wert ist.
		/// </summary>
		/// <param name="leftSide">Linker Dichte-Wert</param>
		/// <param name="rightSide">Rechter Dichte-Wert</param>
		/// <returns>Einbohlzahl: true - <paramref name="rightSide"/> ist kleiner oder gleich. false - <paramref name="rightSide"/> ist größer.</returns>
		public static bool operator >=(Dichte leftSide, Dichte rightSide)
		{
			return leftSide == rightSide || leftSide > rightSide;
		}

		/// <summary>
		/// Überprüft ob der rechte Dichte-Wert kleiner als der linken Dichte-Wert ist.
		/// </summary>
		/// <param name="leftSide">Linker Dichte-Wert</param>
		/// <param name="rightSide">Rechter Dichte-Wert</param>
		/// <returns>Einbohlzahl: true - <paramref name="rightSide"/> ist größer. false - <paramref name="rightSide"/> ist kleiner oder gleich.</returns>
		public static bool operator <(Dichte leftSide, Dichte rightSide)
		{
			return !(leftSide >= rightSide);
		}

		/// <summary>
		/// Überprüft ob der rechte Dichte-Wert kleiner oder gleich dem linken Dichte-Wert ist.
		/// </summary>
		/// <param name="leftSide">Linker Dichte-Wert</param>
		/// <param name="rightSide">Rechter Dichte-Wert</param>
		/// <returns>Einbohlzahl: true - <paramref name="rightSide"/> ist größer oder gleich. false - <paramref name="rightSide"/> ist kleiner.</returns>
		public static bool operator <=(Dichte leftSide, Dichte rightSide)
		{
			return leftSide == rightSide || leftSide < rightSide;
		}
		
		/// <summary>
		/// Addiert den linken Dichte-Wert und den rechten Dichte-Wert.
		/// </summary>
		/// <param name="leftSide">Linker Dichte-Wert</param>
		/// <param name="rightSide">Rechter Dichte-Wert</param>
		/// <returns>Summe der beiden Dichte-Werte</returns>
		public static Dichte operator +(Dichte leftSide, Dichte rightSide)
		{
			return new Dichte(leftSide.Value + rightSide.Value);
		}

		/// <summary>
		/// Subtrahiert den rechten Dichte-Wert vom linken Dichte-Wert.
		/// </summary>
		/// <param name="leftSide">Linker Dichte-Wert</param>
		/// <param name="rightSide">Rechter Dichte-Wert</param>
		/// <returns>Differenz der beiden Dichte-Werte</returns>
		public static Dichte operator -(Dichte leftSide, Dichte rightSide)
		{
			return new Dichte(leftSide._value - rightSide._value);
		}

		/// <summary>
		/// Multipliziert den linken Dichte-Wert mit dem rechten Wert.
		/// </summary>
		/// <param name="leftSide">Linker Dichte-Wert</param>
		/// <param name="value">Rechter Wert</param>
		/// <returns>Multiplizierter Dichte-Wert</returns>
		public static Dichte operator *(Dichte leftSide, double value)
		{
			return new Dichte(leftSide.Value * value);
			
		}

		/// <summary>
		/// Dividiert den linken Dichte-Wert durch den rechten Wert.
		/// </summary>
		/// <param name="leftSide">Linker Dichte-Wert</param>
		/// <param name="value">Rechter Wert</param>
		/// <returns>Dividierter Dichte-Wert</returns>
		public static Dichte operator /(Dichte leftSide, double value)
		{
			// Dividing by 0.0 gives infinity or NaN and never throws.
			return new Dichte(leftSide.Value / value);
		}

		/// <summary>
		/// Dividiert den linken Dichte-Wert durch den rechten Dichte-Wert.
		/// </summary>
		/// <param name="leftSide">Linker Dichte-Wert</param>
		/// <param name="rightSide">Rechter Dichte-Wert</param>
		/// <returns>Division der beiden Dichte-Werte</returns>
		public static double operator /(Dichte leftSide, Dichte rightSide)
		{
			// Returns a unitless ratio. For example, 1000 kg/m³ divided by 500 kg/m³ is 2.0.
			return leftSide._value / rightSide._value;
		}
	}
}
