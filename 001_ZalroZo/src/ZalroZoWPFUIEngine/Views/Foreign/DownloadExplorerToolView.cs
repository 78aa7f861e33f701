namespace ZalroZo.UI.WPF.Views
{
    /// <summary>
    /// Eine Tool-View, die das Zurücksetzen des Layouts wieder anlegt (ihr Inhalt gehört einem Plugin).
    /// </summary>
    public class DownloadExplorerToolView : ToolView
    {
    }
}
