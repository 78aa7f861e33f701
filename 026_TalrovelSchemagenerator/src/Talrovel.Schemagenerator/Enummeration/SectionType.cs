namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Diese Aufzählung sind die unterschiedlichen Abschnittstypen
	/// </summary>
	public enum SectionType
	{
		/// <summary>
		/// : Kein Typ gesetzt noch nicht initialisiert
		/// </summary>
		SC_NONE,
		/// <summary>
		/// : typischer Abschnitt
		/// </summary>
		SC_NORMAL,
		/// <summary>
		/// : erster Abschnitt von links (nur Rand)
		/// </summary>
		SC_LASTKNOT,
		/// <summary>
		/// : zweiter und dritter Abschnitt von rechts (auf Nachbars setzen)
		/// </summary>
		SC_EMPTY,
	}
}
