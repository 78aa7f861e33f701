namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Diese Enummeration beschreibt die einzuzeichnenden Quader
	/// </summary>
	public enum Quader_Type
	{
		/// <summary>
		/// NONE is 0, so it is the default when no Quader type is set. The others start at 1.
		/// </summary>
		NONE,
		/// <summary>
		/// Strang links
		/// </summary>
		STRND_TW_LEFT,
		/// <summary>
		/// Strang rechts
		/// </summary>
		STRND_TW_RIGHT,
		/// <summary>
		/// Strang cross
		/// </summary>
		STRND_TW_CROSS,
		/// <summary>
		/// Verbraucherobjekt schmal
		/// </summary>
		OBJ_TW_NORM,
		/// <summary>
		/// Verbraucherobjekt breit
		/// </summary>
		OBJ_TW_CIRC,
	}
}
