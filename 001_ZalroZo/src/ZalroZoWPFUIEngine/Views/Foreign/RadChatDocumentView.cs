namespace ZalroZo.UI.WPF.Views
{
    /// <summary>
    /// Eine Dokument-View, die das Zurücksetzen des Layouts wieder öffnet (ihr Inhalt gehört einem Plugin).
    /// </summary>
    public class RadChatDocumentView : DocumentView
    {
    }
}
