namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Fließrichtung eines Rasteranschlusses
	/// </summary>
	public enum ConType
	{
		None,
		In,
		Out
	}
}
