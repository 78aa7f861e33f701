/*
 * Commands passed with two integer arguments to IDropReceiver.OnReceiveCommand; cmdNone is first,
 * so it is the default value 0.
 */
namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Befehle zwischen den Ansichten und ihren Bearbeitern
	/// </summary>
	public enum Command
	{
		cmdNone,
		cmdNew_Handler_Floor,
		cmdLoad_Handler_Floor,
		cmdSave_Handler_Floor,
		cmdImport_Handler_Floor,
		cmdClone_Handler_Floor,
		cmdRemoveAndCopy_Handler_Floor,
		cmdRemove_Handler_Floor,
		cmdMirror_Handler_Floor,
		cmdCopyDlg_Handler_Floor,
		cmdLoad_OpenLibrary,
		cmdInsert_Floor_Strand,
		cmdDelete_Floor_Strand,
		cmdDelete_Room_Label
	}
}
