namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Anzeige der Symbolpalette
	/// </summary>
	public interface IReceiver_ObjectData
	{
		void OnReceiveData(ObjectData data);
	}
}
