namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Die Objekte der CAD-Anwendung, die ein Adapter der CAD-API bedient.
    /// </summary>
    public class AdapterData
    {
        /// <summary>
        /// Die Zeichnung in der CAD-Anwendung.
        /// </summary>
        public object Document { get; set; }
    }
}
