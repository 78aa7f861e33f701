using Talrovel.Util.Patterns.MVVM;
using ZalroZo.UI.WPF.ViewModels;
using ZalroZo.UI.WPF.Views;

namespace ZalroZo
{
    /// <summary>
    /// Das Meldungsprotokoll: die Tool-View listet die Meldungen des Meldungsdienstes über das
    /// <see cref="MessageViewerViewModel"/>; sein Befehl zum Leeren führt den Befehl "ClearMessages" aus.
    /// </summary>
    public partial class MessageLogView : ToolView
    {
        public MessageLogView()
        {
            InitializeComponent();
            DataContext = new MessageViewerViewModel
            {
                ClearMessagesCommand = new DelegateCommand<object>(
                    parameter => ApplicationCore.Current.CommandManager.ExecuteCommand("ClearMessages"))
            };
        }
    }
}
