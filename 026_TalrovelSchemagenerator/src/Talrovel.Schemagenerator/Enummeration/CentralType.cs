namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Lage der Zentrale (Verteilung) im Schema
	/// </summary>
	public enum CentralType
	{
		centBottom,
		centTop
	}
}
