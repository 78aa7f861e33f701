namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Art der Zirkulation (Eigenschaftsseite TW)
	/// </summary>
	public enum CircType
	{
		None,
		StrandConnected,
		FlatConnected,
		Inliner,
		UseCircTWW,
		UseCircTWW_IL,
		BasicTWZ,
		/// <summary>
		/// ältere Schreibweisen von None
		/// </summary>
		NoCirculation = None,
		NO_CIRC = None,
		Keine = None
	}
}
