using System;
using Teigha.Geometry;

namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
	/// <summary>
	/// Das Medium eines Rohrnetzes (je Gewerk).
	/// </summary>
	public enum RohrnetzMedium
	{
		Undefined = 0,
		Trinkwasser = 1,
		Abwasser = 2,
		Heizung = 3,
		Gas = 6,
	}

	/// <summary>
	/// Die Verbindung eines Anschlusses ins Rohrnetz.
	/// </summary>
	public class RohrnetzConnection
	{
		/// <summary>
		/// Die Art der Verbindung (0: einfach; größer 0: mit Armaturen, z.B. Luft-Armaturen-Kombination).
		/// </summary>
		public int Subtype { get; set; }
	}

	/// <summary>
	/// Die Beschreibung eines Anschlusspunkts eines Symbols: die Verbindung, die an ihm ins Rohrnetz besteht.
	/// </summary>
	public class AnschlusspunktBeschreiber
	{
		/// <summary>
		/// Die Verbindung ins Rohrnetz, <c>null</c>, solange der Anschluss offen ist.
		/// </summary>
		public RohrnetzConnection RohrnetzConnection { get; set; }
	}

	/// <summary>
	/// Der Winkel (in Grad, gegen den Uhrzeigersinn von der X-Achse), in dem eine Leitung einen Anschluss verlässt.
	/// </summary>
	public struct AnbindungsWinkel
	{
		public AnbindungsWinkel(double grad)
		{
			Grad = grad;
		}

		public double Grad { get; }

		/// <summary>
		/// Die Richtung des Winkels als Einheitsvektor in der XY-Ebene.
		/// </summary>
		public Vector3d GetAnbindungsVektorAsVector3d()
		{
			double radiant = Grad * Math.PI / 180;
			return new Vector3d(Math.Cos(radiant), Math.Sin(radiant), 0);
		}
	}
}
