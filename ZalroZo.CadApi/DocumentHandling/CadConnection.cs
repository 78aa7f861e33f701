namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Eine Verbindung zwischen zwei Objekten einer Zeichnung, über die Kennungen ihrer Anschlüsse und ihre Handles.
    /// </summary>
    public class CadConnection
    {
        public CadConnection(byte internalId, CadHandle firstHandle, CadHandle secondHandle)
        {
            InternalId = internalId;
            FirstHandle = firstHandle;
            SecondHandle = secondHandle;
        }

        /// <summary>
        /// Die Kennung des Anschlusses, der verbunden ist.
        /// </summary>
        public byte InternalId { get; private set; }

        public CadHandle FirstHandle { get; private set; }

        public CadHandle SecondHandle { get; private set; }
    }
}
