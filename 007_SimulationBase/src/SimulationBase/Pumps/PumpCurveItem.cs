namespace Talrovel.SimulationBase.Pumps.Pumps
{
    /// <summary>
    /// Punkt einer Pumpenkennlinie.
    /// </summary>
    public class PumpCurveItem
    {
        /// <summary>
        /// Fördermenge in l/h.
        /// </summary>
        public double Q;

        /// <summary>
        /// Förderhöhe in hPa.
        /// </summary>
        public double H;

        /// <summary>
        /// Elektrische Leistungsaufnahme in W (0 = unbekannt).
        /// </summary>
        public double P1;

        public PumpCurveItem(double q, double h, double p1)
        {
            Q = q;
            H = h;
            P1 = p1;
        }
    }
}
