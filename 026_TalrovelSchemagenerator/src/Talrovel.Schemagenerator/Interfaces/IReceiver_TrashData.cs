namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Anzeige des Papierkorbs
	/// </summary>
	public interface IReceiver_TrashData
	{
		void OnReceiveData(TrashData data);
	}
}
