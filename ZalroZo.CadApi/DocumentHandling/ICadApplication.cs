namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Eine CAD-Anwendung, die ein CAD-Provider startet.
    /// </summary>
    public interface ICadApplication
    {
        void Start();

        void Close();
    }
}
