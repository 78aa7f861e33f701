using Unity;
using System.Windows.Controls;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine.DocumentModel;

namespace ZalroZo.UI.WPF.Commands
{
    [CommandRegistration("ShowDocumentProperties", typeof(Document))]
    public class ShowDocumentPropertiesCommand : StudioCommand
    {
        #region Properties
        public DocumentBase DocumentToShow { get; set; }
        #endregion

        #region Public Functions
        public override void ExecuteNonInteractive()
        {

        }

        public override void GetUserInput(ref bool cancel)
        {
        }

        public override bool CanExecute(object parameter)
        {
            return true;
        }
        #endregion
    }
}
