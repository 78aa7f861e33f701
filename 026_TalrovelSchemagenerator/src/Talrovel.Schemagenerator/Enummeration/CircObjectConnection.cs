namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Anbindung eines Verbrauchers an die Zirkulation
	/// </summary>
	public enum CircObjectConnection
	{
		NONE,
		NORMAL,
		LOOP
	}
}
