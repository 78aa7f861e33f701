namespace ZalroZo.Engine.ViewModels
{
    /// <summary>
    /// ViewModel des Hilfe-Dialogs.
    /// </summary>
    public class HelpViewerViewModel : DialogViewModel
    {
    }
}
