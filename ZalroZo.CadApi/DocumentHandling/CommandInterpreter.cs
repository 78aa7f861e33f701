namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Nimmt Befehlszeilen für eine Zeichnung entgegen (<see cref="CadDocument.RequestCommand"/>).
    /// </summary>
    public class CommandInterpreter
    {
        public CommandInterpreter(CadDocument cadDocument)
        {
            CadDocument = cadDocument;
        }

        public CadDocument CadDocument { get; private set; }
    }
}
