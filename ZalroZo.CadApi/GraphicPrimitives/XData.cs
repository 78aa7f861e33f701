namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Erweiterte Daten (XData) eines Grafikobjekts.
    /// </summary>
    public class XData
    {
        /// <summary>
        /// Die Art der Daten (der Name ihrer Anwendung).
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Die Daten als Bytes.
        /// </summary>
        public byte[] Data { get; set; }
    }
}
