namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Anzeige einer Etage (Etagen-Editor oder Strang)
	/// </summary>
	public interface IReceiver_FloorData
	{
		void OnReceiveData(FloorData data, bool bRedraw);
		void RegisterDragDropHandler(FloorData data, IDropReceiver dragDropHandler, bool bRedraw);
	}
}
