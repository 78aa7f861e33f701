namespace Talrovel.Schemagenerator
{
	public enum Q_RasterType
	{
		/// <summary>
		/// Leerpositionierung für den Rand
		/// </summary>
		rtNone,
		/// <summary>
		/// Basispositionierung für geradlinige Aufbauten
		/// </summary>
		rtBase,
		/// <summary>
		/// Spezialpositionierung für Einbringung einer Ecke
		/// </summary>
		rtAngle,
		/// <summary>
		/// Spezialpositionierung vor einem Armaturpunkt 
		/// </summary>
		rtArmature,
		/// <summary>
		/// Spezialpositionierung nach Erreichten eines Kreuzungspunktes
		/// </summary>
		rtCross,
		/// <summary>
		/// Spezialpositionierung für Rohrstrecke
		/// </summary>
		rtPipe,
		/// <summary>
		/// Spezialpositionierung für die Einbringung der Flussrichtungssymbole
		/// </summary>
		rtT,
		/// <summary>
		/// Hintergrundrasterung
		/// </summary>
		rtBack,
		/// <summary>
		/// Spezielle Schnittstellen positionierung
		/// </summary>
		rtInterface,
		/// <summary>
		/// Verbraucherpositionierung
		/// </summary>
		rtConsumer,
		/// <summary>
		/// rtCount is 10, one past rtConsumer, so it can size a per-type array. New types go before
		/// it to keep that true.
		/// </summary>
		rtCount
	}
}
