using Talrovel.SimulationBase.Pumps.Pumps;

namespace Talrovel.SimulationBase.Pumps.Sizing
{
    /// <summary>
    /// Auslegungsanfrage für eine Pumpe: Betriebspunkt und die gefundene Pumpe.
    /// </summary>
    public class PumpSizingItem
    {
        /// <summary>
        /// Auftraggeber der Anfrage (die Pumpe im Netz).
        /// </summary>
        public object Sender;

        /// <summary>
        /// Fördermenge in l/h.
        /// </summary>
        public double Q;

        /// <summary>
        /// Förderhöhe in hPa.
        /// </summary>
        public double H;

        /// <summary>
        /// Gefundene Pumpe (null = keine).
        /// </summary>
        public PumpData PumpData;

        public PumpSizingItem(object sender, double q, double h)
        {
            Sender = sender;
            Q = q;
            H = h;
        }
    }
}
