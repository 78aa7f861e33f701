using System;
using System.ComponentModel;
using Talrovel.DomainTypes.TypeConverters;

namespace Talrovel.DomainTypes
{
	/// <summary>
	/// Enthält die Leistungswerte.
	/// </summary>
	[TypeConverter(typeof(LeistungsConverter))]
	public struct Leistung : IComparable
	{
		/// <summary>
		/// Zero is built with the watt constructor, so it is 0 W.
		/// </summary>
		private static readonly Leistung _zero = new Leistung(0.0);
		private double _value;
		internal const double Faktor_Base_To_KW = 1/1000.0;
		internal const double Faktor_KW_To_Base = 1000.0;
		/// <summary>
		/// Tolerance of 1 W: 1000 W and 1000.9 W are equal, while 1000 W and 1001.5 W are not.
		/// </summary>
		internal const double Tolerance = 1.0;

		/// <summary>
		/// Liefert die Null-Leistung.
		/// </summary>
		public static Leistung Zero
		{
			get
			{
				return _zero;
			}
		}
		/// <summary>
		/// Liefert oder setzt die Leistung in [kW].
		/// </summary>
		public double InKW
		{
			get
			{
				return _value * Faktor_Base_To_KW;
			}
			set
			{
				// Setting 1.5 kW stores 1500 W.
				_value = value * Faktor_KW_To_Base;
			}
		}
		/// <summary>
		/// Liefert oder setzt die Leistung in [W].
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
		/// Vergleicht zwei Leistungs-Werte. <paramref name="l1"/> wird mit <paramref name="l2"/> verglichen.
		/// </summary>
		/// <param name="l1">Erster Leistungs-Wert</param>
		/// <param name="l2">Zweiter Leistungs-Wert</param>
		/// <returns>-1: <paramref name="l1"/> ist kleiner als <paramref name="l2"/>. 0: Die Werte sind gleich. 1: <paramref name="l1"/> ist größer als <paramref name="l2"/>.</returns>
		public static int Compare(Leistung l1, Leistung l2)
		{
			if (l1 == l2)
			{
				return 0;
			}
			return l1 > l2 ? 1 : -1;
		}
		/// <summary>
		/// Erzeugt einen Leistungswert aus einem <paramref name="leistungInKW"/>.
		/// </summary>
		/// <param name="leistungInKW">Die Leistung Wert in [kW].</param>
		/// <returns>Leistungs-Wert</returns>
		public static Leistung FromKW(double leistungInKW)
		{
			return new Leistung(leistungInKW * Faktor_KW_To_Base);
		}
		
		////////////////////////////////////////////////////////////////
		// Vergleichsoperatoren
		////////////////////////////////////////////////////////////////
		
		public static bool operator !=(Leistung leftSide, Leistung rightSide)
		{
			return (!(leftSide == rightSide));
		}

		public static Leistung operator *(Leistung leftSide, double value)
		{
			return (new Leistung(leftSide.Value * value));
		}

		public static Leistung operator +(Leistung leftSide, Leistung rightSide)
		{
			return new Leistung(leftSide._value + rightSide._value);
		}

		public static Leistung operator -(Leistung leftSide, Leistung rightSide)
		{
			return new Leistung(leftSide._value - rightSide._value);
		}

		public static double operator /(Leistung leftSide, Leistung rightSide)
		{
			return leftSide._value / rightSide._value;
		}

		public static Leistung operator /(Leistung leftSide, double value)
		{
			return (new Leistung(leftSide.Value / value));
		}

		public static bool operator <(Leistung leftSide, Leistung rightSide)
		{
			return !(leftSide >= rightSide);
		}

		public static bool operator <=(Leistung leftSide, Leistung rightSide)
		{
			return (leftSide == rightSide) || (leftSide < rightSide);
		}

		public static bool operator ==(Leistung leftSide, Leistung rightSide)
		{
			return leftSide.Equals(rightSide);
		}

		public static bool operator >(Leistung leftSide, Leistung rightSide)
		{
			// Values within 1 W never count as greater, so Compare returns 0 for them.
			return ((leftSide != rightSide) && (leftSide._value > rightSide._value));
		}

		public static bool operator >=(Leistung leftSide, Leistung rightSide)
		{
			return (leftSide == rightSide || leftSide > rightSide);
		}

		public int CompareTo(object value)
		{
			// Unboxing throws for null or for any boxed type other than Leistung.
			return Compare(this, (Leistung)value);
		}

		public int CompareTo(Leistung value)
		{
			return Compare(this, value);
		}
		
		/// <summary>
		/// Überprüft zwei Objekte auf Gleichheit
		/// </summary>
		/// <param name="obj">Objekt welches mit diesem Element verglichen werden soll</param>
		/// <returns>Liefert true wenn gleich, false bei unterschied</returns>
		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}

			double d = ((Leistung)obj).Value;
			// Only a boxed Leistung can be equal; any other type returns false.
			return Math.Abs(d - Value) <= Tolerance;
		}

		/// <summary>
		/// Berechnet die Energie auf Basis des Zeitintervalls.
		/// </summary>
		/// <param name="time">Zeitintervall</param>
		/// <returns>Energie</returns>
		public Energie GetEnergie(TimeSpan time)
		{
			// Multiplies watts by the total seconds, fractions included: 2000 W over 90 minutes
			// gives 10,800,000. A negative interval gives a negative result.
			return new Energie(this.Value * time.TotalSeconds);
		}

		/// <summary>
		/// Liefert den Hash-Code für das Element.
		/// </summary>
		/// <returns>Hash-Code des Elementes</returns>
		public override int GetHashCode()
		{
			// The constant hash lets values that are equal within tolerance hash alike.
			return 0;
		}
		/// <summary>
		/// Leistung.
		/// </summary>
		/// <param name="leistung">Leistung in [W]</param>
		public Leistung(double leistung)
		{
			this._value = leistung;
		}
		/// <summary>
		/// Multipliziert den Leistungs-Wert mit einem Faktor <paramref name="faktor"/>.
		/// </summary>
		/// <param name="faktor">Faktor</param>
		/// <returns>Multiplizierter Leistungs-Wert</returns>
		public Leistung MultiplyBy(double faktor)
		{
			// Gives the same result as the * operator.
			return new Leistung(this.Value * faktor);
		}
		/// <summary>
		/// Liefert eine textuelle Darstellung des Elementes.
		/// </summary>
		/// <returns>Textuelle Darstellung</returns>
		public override string ToString()
		{
			return string.Format("{0} W", this.Value);
		}
	}
}
