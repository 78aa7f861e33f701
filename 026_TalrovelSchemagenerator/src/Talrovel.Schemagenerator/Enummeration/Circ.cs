namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Lage der Zirkulationsanbindung eines Stranges
	/// </summary>
	public enum Circ
	{
		NONE,
		L,
		R,
		M,
		LRL,
		LRR,
		/// <summary>
		/// ältere Schreibweise von NONE
		/// </summary>
		NO = NONE
	}
}
