namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Verteilung eines Geschosses
	/// </summary>
	public enum Distribution
	{
		DistFloor
	}
}
