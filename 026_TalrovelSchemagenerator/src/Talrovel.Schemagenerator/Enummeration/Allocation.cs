namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Legung der Leitungen im Geschoss (oben, unten, thermisch entkoppelt)
	/// </summary>
	public enum Allocation
	{
		allocTop,
		allocBottom,
		thermischEntkoppelt,
		originalbestückung,
		L
	}
}
