using System.Collections.Generic;

namespace Talrovel.SimulationBase.Pumps.Pumps
{
    /// <summary>
    /// Drehzahlstufe einer Pumpe mit ihrer Kennlinie.
    /// </summary>
    public class PumpLevel
    {
        public string ID = string.Empty;
        public int RPM;

        /// <summary>
        /// Kleinste zulässige Fördermenge in l/h.
        /// </summary>
        public double MinVolume;

        /// <summary>
        /// Größte zulässige Fördermenge in l/h.
        /// </summary>
        public double MaxVolume;

        /// <summary>
        /// Kennlinie, nach der Fördermenge aufsteigend.
        /// </summary>
        public List<PumpCurveItem> Curve = new List<PumpCurveItem>();

        /// <summary>
        /// Förderhöhe (hPa) bei der Fördermenge Q (l/h); außerhalb der Kennlinie wird das Randstück verlängert.
        /// </summary>
        public double GetH(double Q)
        {
            if (Curve.Count == 0)
                return 0;
            if (Curve.Count == 1)
                return Curve[0].H;

            int i = 0;
            while (i < Curve.Count - 2 && Q > Curve[i + 1].Q)
                i++;
            return Interpolate(Q, Curve[i].Q, Curve[i].H, Curve[i + 1].Q, Curve[i + 1].H);
        }

        /// <summary>
        /// Fördermenge (l/h) bei der Förderhöhe H (hPa), begrenzt auf die Kennlinie.
        /// </summary>
        public double GetQ(double H)
        {
            if (Curve.Count == 0)
                return 0;
            if (H >= Curve[0].H)
                return Curve[0].Q;

            for (int i = 0; i < Curve.Count - 1; i++)
            {
                if (H <= Curve[i].H && H >= Curve[i + 1].H)
                    return Interpolate(H, Curve[i].H, Curve[i].Q, Curve[i + 1].H, Curve[i + 1].Q);
            }
            return Curve[Curve.Count - 1].Q;
        }

        /// <summary>
        /// Leistungsaufnahme (W) bei der Fördermenge Q (l/h), begrenzt auf die Kennlinie.
        /// </summary>
        internal double GetP1(double Q)
        {
            if (Curve.Count == 0)
                return 0;
            if (Q <= Curve[0].Q)
                return Curve[0].P1;

            for (int i = 0; i < Curve.Count - 1; i++)
            {
                if (Q >= Curve[i].Q && Q <= Curve[i + 1].Q)
                    return Interpolate(Q, Curve[i].Q, Curve[i].P1, Curve[i + 1].Q, Curve[i + 1].P1);
            }
            return Curve[Curve.Count - 1].P1;
        }

        private static double Interpolate(double x, double x0, double y0, double x1, double y1)
        {
            if (x1 == x0)
                return y0;
            return y0 + (x - x0) * (y1 - y0) / (x1 - x0);
        }
    }
}
