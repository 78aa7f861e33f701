namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Bits im Anschlussflag eines Symbols (SymbolConnection.m_ConFlag)
	/// </summary>
	public enum Flag
	{
		flgVentil = 1,
		flgFromAbove = 2
	}
}
