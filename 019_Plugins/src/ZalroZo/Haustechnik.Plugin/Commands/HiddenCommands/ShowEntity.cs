/*
 * Hidden command that asks for an object handle in an input box, then zooms the drawing to that
 * object and highlights it.
 */
using ZalroZo.CadApi;
using ZalroZo.Engine.CommandModel;
using Talrovel.Services.UserInterface.StandardDialogs;

namespace ZalroZo.Haustechnik.Commands.Hidden
{
    [CommandRegistration("ShowEntity", Hidden=true)]
    public class ShowEntityCommand : HaustechnikCommand
    {
        private CadHandle _handle;

        private readonly IInputBox _InputBox;

        public ShowEntityCommand(IInputBox inputBox)
        {
            _InputBox = inputBox;
        }

        public override void GetUserInput(ref bool Cancel)
        {
            string handle = _InputBox.GetString("Handle", "Objekt zeigen");
            Cancel = string.IsNullOrEmpty(handle);
            // Any non-empty text is taken as the handle without further checks; both later calls
            // use this one value.
            _handle = new CadHandle(handle);
        }

        /// <summary>
        /// Zeigt das Objekt mit dem Handle hervorgehoben in der Mitte der Zeichnung.
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            CadDocument.Zoom(_handle);
            CadDocument.HighLight(_handle);
        }
    }
}
