/*
 * Opens the current document's text style editor. The empty GetUserInput means the command asks
 * nothing before it runs.
 */
using ZalroZo.EntityModel.Commands;
using System.Windows;
using System.Windows.Controls;
using ZalroZo.EntityModel;
using ZalroZo.Engine.CommandModel;

namespace ZalroZo.Haustechnik.Beschriftung.Commands
{
    [CommandRegistration("EditTextStyles")]
    class EditTextStylesCommand : CadEntityCommand
    {
        public override void GetUserInput(ref bool Cancel)
        {
        }

        public override void ExecuteNonInteractive()
        {
            Context.CurrentDocument.ShowTextStyleEditor();
        }
    }
}
