namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Anzeige des Gebäudes (alle Stränge und Geschosse)
	/// </summary>
	public interface IReceiver_StrandCollectionData
	{
		void OnReceiveData(StrandCollectionData data, bool bRedraw);
		void RegisterDragDropHandler(StrandCollectionData data, IDropReceiver dragDropHandler, bool bRedraw);
		void Refresh();
	}
}
