namespace ZalroZo.EntityModel.Commands
{
    /// <summary>
    /// Führt Befehle an den Objekten einer Zeichnung aus.
    /// </summary>
    public class EntityCommandManager
    {
        public void Invoke(IEntityCommand command)
        {
            command.Execute();
        }
    }

    /// <summary>
    /// Ein Befehl an Objekten einer Zeichnung, den der <see cref="EntityCommandManager"/> ausführt.
    /// </summary>
    public interface IEntityCommand
    {
        void Execute();
    }
}
