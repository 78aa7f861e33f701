namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
    using System.Linq;

    public partial class StrangEntity
    {
        /// <summary>
        /// Gibt an, ob das Strangsymbol an das Rohrnetz angeschlossen ist (einer seiner Anschlüsse ist verbunden).
        /// </summary>
        public bool IstMitNetzVerbunden()
        {
            // True as soon as one connection has a RohrnetzConnection. With no connections at all
            // it is false.
            return GetAllConnections().Any(connection => connection.RohrnetzConnection != null);
        }
    }
}
