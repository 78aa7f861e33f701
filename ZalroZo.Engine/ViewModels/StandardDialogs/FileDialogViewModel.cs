namespace ZalroZo.Engine.ViewModels.StandardDialogs
{
    /// <summary>
    /// ViewModel eines Datei-Dialogs.
    /// </summary>
    public class FileDialogViewModel : DialogViewModel
    {
    }
}
