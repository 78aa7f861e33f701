namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Art eines Grafikobjektes der Etage. Die Reihenfolge wird verglichen: unterhalb von Anchor
	/// stehen die Objekte, die im Anwenderbereich (Strangansicht) angezeigt werden, unterhalb von
	/// LastKnot die, zu denen eine Leitung nach oben abwinkelt.
	/// </summary>
	public enum ClassType
	{
		/// <summary>
		/// Leerplatz am Ende der Leitung (Standardwert)
		/// </summary>
		Empty,
		Object,
		Start,
		UserKnot,
		AngleUser,
		Anchor,
		LastKnot,
		Knot,
		Pipe,
		Filler,
		Trash,
		None,
		/// <summary>
		/// ältere Bezeichnung des Leerplatzes am Leitungsende
		/// </summary>
		Push = Empty
	}
}
