namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Empfänger von Drag- and Drop-Ereignissen und Befehlen (Bearbeiter und Hauptfenster)
	/// </summary>
	public interface IDropReceiver
	{
		void OnReceiveDrop(GraphicObject_Base graphicObjectSender, GraphicObject_Base graphicObjectReceiver);
		void OnReceiveCommand(Command cmd, int nData1, int nData2);
		GridType GetHandlerGridType();
		Modul GetModul();
	}
}
