/*
 * Hidden command that asks for a handle in an input box and erases the graphic object with that
 * handle from the model space of the drawing.
 */
using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.CadApi;
using ZalroZo.CadApi.Commands;
using ZalroZo.Engine.CommandModel;

namespace ZalroZo.Haustechnik.Commands.Hidden
{
    [CommandRegistration("RemoveHandle", Hidden=true)]
    public class RemoveHandle : HaustechnikCommand
    {
        private readonly IInputBox _inputBox;
        private CadHandle _handle;

        public RemoveHandle(IInputBox inputBox)
        {
            _inputBox = inputBox;
        }

        public override void GetUserInput(ref bool Cancel)
        {
            string handle = _inputBox.GetString("Handle", "Handle entfernen");
            Cancel = string.IsNullOrEmpty(handle);
            // The handle text is not checked here; a null or empty entry has already cancelled the
            // command on the line above.
            _handle = new CadHandle(handle);
        }

        /// <summary>
        /// Löscht das Grafikobjekt mit dem Handle aus der Zeichnung.
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            // The lookup searches the model space only, using the handle built in GetUserInput.
            CadDocument.ModelSpace.GetGraphicObject(_handle).Erase();
        }
    }
}
