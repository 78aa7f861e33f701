namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Lage des Etagenanschlusses
	/// </summary>
	public enum Access
	{
		accessLeft,
		accessMid,
		accessRight,
		lastClosed
	}
}
