namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Lage der hygienischen Komponenten (Zwangsdurchströmung) eines Stranges:
	/// einseitig (L, R), beidseitig mit Anbindung links, rechts oder mittig (LRL, LRR, LRM),
	/// jeweils auch mit Spülventil (_S).
	/// </summary>
	public enum Hyg
	{
		NONE,
		L,
		R,
		L_S,
		R_S,
		LRL,
		LRR,
		LRM,
		LRL_S,
		LRR_S,
		LRM_S,
		/// <summary>
		/// ältere Schreibweisen von NONE
		/// </summary>
		NO = NONE,
		None = NONE
	}
}
