namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Seiten einer Etage (Index der Spaltenlisten)
	/// </summary>
	public enum ExposedSides
	{
		exRight,
		exLeft
	}
}
