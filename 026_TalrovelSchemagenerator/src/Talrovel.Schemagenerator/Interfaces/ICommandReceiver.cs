namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Aufgaben, die der Hauptbearbeiter an das Hauptfenster gibt (Titel, Dateidialoge, Hilfe)
	/// </summary>
	public interface ICommandReceiver
	{
		void setCaptuteText(string strText);
		void setModulToolStripHook(Modul modul);
		string ShowSaveFloorDlg();
		string ShowOpenFloorDlg();
		string ShowSaveFileDlg();
		void ShowHelp();
	}
}
