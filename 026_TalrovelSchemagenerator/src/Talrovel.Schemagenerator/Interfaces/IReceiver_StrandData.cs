namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Empfänger der Daten eines Stranges (die Strangsammlung)
	/// </summary>
	public interface IReceiver_StrandData
	{
		void OnReceiveData(StrandData data);
	}
}
