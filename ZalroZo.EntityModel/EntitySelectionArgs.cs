using ZalroZo.CadApi;

namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Was ausgewählt werden soll: das Objekt mit dem Handle, auf Wunsch mit den Objekten, die an ihm angeschlossen sind.
    /// </summary>
    public class EntitySelectionArgs
    {
        public CadHandle Handle { get; set; }

        public bool SelectConnected { get; set; }
    }
}
