namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Legerichtung eines Grafikobjektes; dirHold übernimmt die Richtung des Vorgängers.
	/// </summary>
	public enum Direction
	{
		dirHold,
		dirIn,
		dirOut,
		dirUp,
		dirNone
	}
}
