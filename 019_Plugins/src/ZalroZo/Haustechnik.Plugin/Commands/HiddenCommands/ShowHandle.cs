using ZalroZo.CadApi;
using ZalroZo.Engine.CommandModel;

namespace ZalroZo.Haustechnik.Commands.Hidden
{
    [CommandRegistration("ShowHandle", Hidden=true)]
    public class ShowHandleCommand : HaustechnikCommand
    {
        private string _Handle;

        /// <summary>
        /// Lässt den Benutzer ein Objekt wählen.
        /// </summary>
        public override void GetUserInput(ref bool Cancel)
        {
            EntityModel.CadEntity entity = QueryForEntity("Objekt wählen");
            Cancel = entity == null;
            // On cancel the field is cleared, so no handle from an earlier selection is left
            // behind.
            _Handle = Cancel ? null : entity.Handle.Value;
        }

        /// <summary>
        /// Schreibt den Handle des Objekts in die Meldungen des Befehls.
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            Context.WriteMessage("Handle: {0}", _Handle);
        }
    }
}
