namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Besitzer (Fenster/Bearbeiter) eines Grafikobjektes
	/// </summary>
	public enum GridType
	{
		None,
		Main,
		Object,
		Floor,
		Strand,
		StrandCollection,
		Trash
	}
}
