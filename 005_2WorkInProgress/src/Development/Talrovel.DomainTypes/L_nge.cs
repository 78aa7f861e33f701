using System;
using Talrovel.DomainTypes.TypeConverters;
using System.ComponentModel;

namespace Talrovel.DomainTypes
{
	/// <summary>
	/// Repräsentiert die Länge. Die Länge implementiert Vergleichsoperatoren
	/// sowie das <see cref="IComparable"/> Interface.
	/// </summary>
	[TypeConverter(typeof(LängeConverter))]
	public struct Länge : IComparable
	{
		/// <summary>
		/// Stored in metres; every unit property and From method converts against this field.
		/// </summary>
		private double _value;
		private static readonly Länge _zero = new Länge(0.0);
		
		////////////////////////////////////////////////////////////////
		// Const
		////////////////////////////////////////////////////////////////

		internal const double Faktor_Base_To_Cm = 100.0;
		internal const double Faktor_Base_To_Dm = 10.0;
		internal const double Faktor_Base_To_Mm = 1000.0;
		internal const double Faktor_Cm_To_Base = 0.01;
		internal const double Faktor_Dm_To_Base = 0.1;
		internal const double Faktor_Mm_To_Base = 0.001;
		/// <summary>
		/// Equality tolerance in metres, i.e. 0.5 mm. 1.0 m and 1.0004 m are equal; 1.0 m and
		/// 1.0006 m are not.
		/// </summary>
		internal const double Tolerance = 0.0005;

		////////////////////////////////////////////////////////////////
		// Ctor
		////////////////////////////////////////////////////////////////

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="Länge"/>-Struktur.
		/// </summary>
		/// <param name="länge">Länge in [m]</param>
		public Länge(double länge)
		{
			// Takes metres. Use FromCm, FromDm or FromMilliMeter for other units.
			this._value = länge;
		}

		////////////////////////////////////////////////////////////////
		// Properties
		////////////////////////////////////////////////////////////////

		/// <summary>
		/// Liefert die Länge 0 [m]
		/// </summary>
		public static Länge Zero
		{
			get
			{
				return _zero;
			}
		}

		/// <summary>
		/// Liefert oder setzt den Längen-Wert in [cm]
		/// </summary>
		public double InCm
		{
			get
			{
				return _value * Faktor_Base_To_Cm;
			}
			set
			{
				// Setting 250 cm stores 2.5 m. Reading it back gives 250 up to double rounding,
				// because 0.01 has no exact binary form.
				_value = value * Faktor_Cm_To_Base;
			}
		}

		/// <summary>
		/// Liefert oder setzt den Längen-Wert in [dm]
		/// </summary>
		public double InDm
		{
			get
			{
				return _value * Faktor_Base_To_Dm;
			}
			set
			{
				_value = value * Faktor_Dm_To_Base;
			}
		}

		/// <summary>
		/// Liefert oder setzt den Längen-Wert in [mm]
		/// </summary>
		public double InMilliMeter
		{
			get
			{
				// 2.5 m reads as 2500 mm.
				return _value * Faktor_Base_To_Mm;
			}
			set
			{
				_value = value * Faktor_Mm_To_Base;
			}
		}

		/// <summary>
		/// Liefert oder setzt den Längen-Wert in [m]
		/// </summary>
		public double InMeter
		{
			get
			{
				// Same field as Value; both read and write metres.
				return _value;
			}
			set
			{
				_value = value;
			}
		}

		/// <summary>
		/// Liefert oder setzt den Längen-Wert in [m]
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


		////////////////////////////////////////////////////////////////
		// Methods / Functions
		////////////////////////////////////////////////////////////////

		/// <summary>
		/// Vergleicht zwei Längen-Wert. <paramref name="l1"/> wird mit <paramref name="l2"/> verglichen.
		/// </summary>
		/// <param name="l1">Erster Längen-Wert</param>
		/// <param name="l2">Zweiter Längen-Wert</param>
		/// <returns>-1: <paramref name="l1"/> ist kleiner als <paramref name="l2"/>. 0: Die Werte sind gleich. 1: <paramref name="l1"/> ist größer als <paramref name="l2"/>.</returns>
		public static int Compare(Länge l1, Länge l2)
		{
			// Returns 0 for lengths within 0.5 mm of each other even when they differ, so sorting
			// treats them as ties.
			if (l1 == l2)
			{
				return 0;
			}
			return (l1 > l2 ? 1 : -1);
		}

		/// <summary>
		/// Erzeugt einen Längen-Wert auf Grundlage eines <paramref name="längeInCm"/>.
		/// </summary>
		/// <param name="längeInCm">Längen-Wert in [cm]</param>
		/// <returns>Längen-Wert</returns>
		public static Länge FromCm(double längeInCm)
		{
			return new Länge(längeInCm * Faktor_Cm_To_Base);
		}

		/// <summary>
		/// Erzeugt einen Längen-Wert auf Grundlage eines <paramref name="längeInDm"/>.
		/// </summary>
		/// <param name="längeInDm">Längen-Wert in [dm]</param>
		/// <returns>Längen-Wert</returns>
		public static Länge FromDm(double längeInDm)
		{
			return new Länge(längeInDm * Faktor_Dm_To_Base);
		}

		/// <summary>
		/// Erzeugt einen Längen-Wert auf Grundlage eines <paramref name="längeInMm"/>.
		/// </summary>
		/// <param name="längeInMm">Längen-Wert in [mm]</param>
		/// <returns>Längen-Wert</returns>
		public static Länge FromMilliMeter(double längeInMm)
		{
			return new Länge(längeInMm * Faktor_Mm_To_Base);
		}

		/// <summary>
		/// Erzeugt einen Längen-Wert auf Grundlage eines <paramref name="lengthInMeter"/>.
		/// </summary>
		/// <param name="lengthInMeter">Längen-Wert in [m]</param>
		/// <returns>Längen-Wert</returns>
		public static Länge FromMeter(double lengthInMeter)
		{
			return new Länge(lengthInMeter);
		}

		////////////////////////////////////////////////////////////////
		// Comparison-Operator
		////////////////////////////////////////////////////////////////
		#region Comparison-Operators

		/// <summary>
		/// Überprüft ob der rechte Längen-Wert nicht dem linken Längen-Wert entspricht.
		/// </summary>
		/// <param name="leftSide">The left side.</param>
		/// <param name="rightSide">The right side.</param>
		/// <returns>Einbohlzahl: true - Länge ist nicht gleich. false - Länge ist im Rahmen der Toleranz gleich.</returns>
		public static bool operator !=(Länge leftSide, Länge rightSide)
		{
			return !(leftSide == rightSide);
		}

		/// <summary>
		/// Multipliziert den linken Längen-Wert mit dem rechten Wert.
		/// </summary>
		/// <param name="leftSide">The left side.</param>
		/// <param name="rightSide">The right side.</param>
		/// <returns>Multiplizierter Längen-Wert</returns>
		public static Länge operator *(Länge leftSide, double rightSide)
		{
			// Scaling by a plain number keeps the unit. A product of two lengths is not defined on
			// this type.
			return new Länge(leftSide._value * rightSide);
		}

		/// <summary>
		/// Addiert den linken Längen-Wert und den rechten Längen-Wert.
		/// </summary>
		/// <param name="leftSide">The left side.</param>
		/// <param name="rightSide">The right side.</param>
		/// <returns>Summe der beiden Längen-Werte</returns>
		public static Länge operator +(Länge leftSide, Länge rightSide)
		{
			return new Länge(leftSide._value + rightSide._value);
		}

		/// <summary>
		/// Subtrahiert den rechten Längen-Wert vom linken Längen-Wert.
		/// </summary>
		/// <param name="leftSide">The left side.</param>
		/// <param name="rightSide">The right side.</param>
		/// <returns>Differenz der beiden Längen-Werte</returns>
		public static Länge operator -(Länge leftSide, Länge rightSide)
		{
			return new Länge(leftSide._value - rightSide._value);
		}

		/// <summary>
		/// Dividiert den linken Längen-Wert durch den rechten Wert.
		/// </summary>
		/// <param name="leftSide">The left side.</param>
		/// <param name="rightSide">The right side.</param>
		/// <returns>Dividierter Längen-Wert</returns>
		public static Länge operator /(Länge leftSide, double rightSide)
		{
			return new Länge(leftSide._value / rightSide);
		}

		/// <summary>
		/// Dividiert den linken Längen-Wert durch den rechten Längen-Wert.
		/// </summary>
		/// <param name="leftSide">The left side.</param>
		/// <param name="rightSide">The right side.</param>
		/// <returns>Division der beiden Längen-Werte</returns>
		public static double operator /(Länge leftSide, Länge rightSide)
		{
			// The unit cancels: 3 m / 1.5 m gives 2.0. A zero divisor yields infinity or NaN, not
			// an exception.
			return leftSide._value / rightSide._value;
		}

		/// <summary>
		/// Überprüft ob der rechte Längen-Wert größer als der linken Längen-Wert ist.
		/// </summary>
		/// <param name="leftSide">The left side.</param>
		/// <param name="rightSide">The right side.</param>
		/// <returns>Einbohlzahl: true - <paramref name="rightSide"/> ist kleiner. false - <paramref name="rightSide"/> ist größer.</returns>
		public static bool operator >(Länge leftSide, Länge rightSide)
		{
			// The inequality check comes first so that values within tolerance never count as
			// greater. This keeps exactly one of >, == and < true for ordinary values.
			return (leftSide != rightSide) && (leftSide._value > rightSide._value);
		}

		/// <summary>
		/// Überprüft ob der rechte Längen-Wert größer oder gleich dem linken Längen-Wert ist.
		/// </summary>
		/// <param name="leftSide">The left side.</param>
		/// <param name="rightSide">The right side.</param>
		/// <returns>Einbohlzahl: true - <paramref name="rightSide"/> ist kleiner oder gleich. false - <paramref name="rightSide"/> ist größer.</returns>
		public static bool operator >=(Länge leftSide, Länge rightSide)
		{
			return (leftSide == rightSide || leftSide > rightSide);
		}

		/// <summary>
		/// Überprüft ob der rechte Längen-Wert kleiner als der linken Längen-Wert ist.
		/// </summary>
		/// <param name="leftSide">The left side.</param>
		/// <param name="rightSide">The right side.</param>
		/// <returns>Einbohlzahl: true - <paramref name="rightSide"/> ist größer. false - <paramref name="rightSide"/> ist kleiner oder gleich.</returns>
		public static bool operator <(Länge leftSide, Länge rightSide)
		{
			// Defined as the negation of >=, so it is true only when the gap exceeds the tolerance
			// and the left value is the smaller one.
			return !(leftSide >= rightSide);
		}

		/// <summary>
		/// Überprüft ob der rechte Längen-Wert kleiner oder gleich dem linken Längen-Wert ist.
		/// </summary>
		/// <param name="leftSide">The left side.</param>
		/// <param name="rightSide">The right side.</param>
		/// <returns>Einbohlzahl: true - <paramref name="rightSide"/> ist größer oder gleich. false - <paramref name="rightSide"/> ist kleiner.</returns>
		public static bool operator <=(Länge leftSide, Länge rightSide)
		{
			return leftSide == rightSide || leftSide < rightSide;
		}

		/// <summary>
		/// Überprüft ob der rechte Längen-Wert dem linken Längen-Wert entspricht.
		/// </summary>
		/// <param name="leftSide">The left side.</param>
		/// <param name="rightSide">The right side.</param>
		/// <returns>Einbohlzahl: true - Länge ist im Rahmen der Toleranz gleich. false - Länge ist nicht gleich.</returns>
		public static bool operator ==(Länge leftSide, Länge rightSide)
		{
			return leftSide.Equals(rightSide);
		}
		#endregion

		/// <summary>
		/// Vergleicht diesen Längen-Wert mit einem anderen Längen-Wert <paramref name="value"/>.
		/// </summary>
		/// <param name="value">Anderer Wert</param>
		/// <returns>Besitzt eine Instanz, die kleiner als 0 ist, die Position des Elementes vor dem Andere. Riesiger als 0: Position danach.</returns>
		public int CompareTo(Länge value)
		{
			return Compare(this, value);
		}

		/// <summary>
		/// Vergleicht diesen Wert mit einem anderen Wert.
		/// </summary>
		/// <param name="value">Wert zum Vergleich</param>
		/// <returns>Kleiner als 0, dieser Wert ist kleiner als der Andere. Riesiger als 0, dieser Wert ist riesiger als der Andere, 0, diese Werte sind gleich.</returns>
		public int CompareTo(object value)
		{
			// Unboxing throws for null or for any boxed type other than Länge.
			return Compare(this, (Länge)value);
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

			double d = ((Länge)obj).Value;
			// Only a boxed Länge can be equal. A boxed double holding the same number returns
			// false.
			return Math.Abs(d - Value) <= Tolerance;
		}

		/// <summary>
		/// Liefert den Hash-Code für das Element.
		/// </summary>
		/// <returns>Hash-Code des Elementes</returns>
		public override int GetHashCode()
		{
			// The constant hash lets lengths that are equal within tolerance hash alike. In hashed
			// collections every Länge therefore shares one bucket.
			return 0;
		}

		/// <summary>
		/// Liefert eine textuelle Darstellung des Elementes.
		/// </summary>
		/// <returns>Textuelle Darstellung</returns>
		public override string ToString()
		{
			// Formats with the current culture, so the decimal separator depends on the machine
			// settings.
			return string.Format("{0} m", Value);
		}
	}
}
