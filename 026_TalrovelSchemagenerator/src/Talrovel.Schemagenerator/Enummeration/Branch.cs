namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Abzweigwinkel im Abwasser
	/// </summary>
	public enum Branch
	{
		branch885,
		branch45
	}
}
