namespace ZalroZo.Haustechnik.DbkModel
{
    /// <summary>
    /// Der Verweis einer Figur einer Talrovel-Zeichnung (DBK) auf ihr Objekt im Modell: der logische Layer des Objekts.
    /// </summary>
    public class ClientRef
    {
        public TalrovelLayerId Layer { get; set; }
    }
}
