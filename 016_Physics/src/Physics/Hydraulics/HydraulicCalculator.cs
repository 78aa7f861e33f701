using System;
using Talrovel.DomainTypes;
using Talrovel.Physics.Stoffwerte;

namespace Talrovel.Physics.Hydraulics
{
    public static class HydraulicCalculator
    {

        /// <summary>
        /// Berechnet den Druckverlust für den geforderten Volumenstrom, wenn der Punkt des Referenzvolumenstrom und des 
        /// Referenzdruckverlust gegeben sind.
        /// Alle Werte sollten auf die Rohrleitung bezogen sein.
        /// Druckverlust = referenzDruckverlust * (volumenstrom / referenzVolumenstrom)²
        /// Mit steigendem Wasserstrom steigt der Druckverlust im quadratischen Verhältnis.
        /// </summary>
        /// <param name="volumenstrom">Gewünschter Wasserstrom</param>
        /// <param name="referenzVolumenstrom">Referenzwasserstrom zur Berechnung des Druckverlustes</param>
        /// <param name="referenzDruckverlust">Referenzdruckverlust an der Stelle des Referenzwasserstromes</param>
        public static Druck BerechneDruckverlust(Volumenstrom volumenstrom, Volumenstrom referenzVolumenstrom,
                                                 Druck referenzDruckverlust)
        {
            // Pressure loss scales with the square of the flow ratio. For example, 100 at the
            // reference flow becomes 400 at twice that flow. A zero reference flow gives Infinity
            // or NaN instead of throwing.
            return
                new Druck(referenzDruckverlust.Value * (volumenstrom.Value * volumenstrom.Value) / (referenzVolumenstrom.Value * referenzVolumenstrom.Value));
        }

        /// <summary>
        /// Berechnet den Druckverlust für den angegebenen Zeta-Wert bei der gegebenen Dichte und Geschwindigkeit.
        /// </summary>
        /// <param name="zeta">Zeta-Wert des Objektes. Objektbezogen auf Druckverlustverhalten.</param>
        /// <param name="strömungsGeschwindigkeit">Mittlere oder repräsentative Geschwindigkeit des durch das Objekt fliegenden Mediums.</param>
        /// <param name="dichte">Dichte des fliegenden Mediums.</param>
        /// <returns>Druckverlust an diesem Objekt bei den angegebenen Parametern.</returns>
        public static Druck BerechneDruckverlust(Zeta zeta, StrömungsGeschwindigkeit strömungsGeschwindigkeit, Dichte dichte)
        {
            // Δp = ζ · ρ · v² / 2 on the raw values. For example, ζ = 2, ρ = 1000 and v = 1 give
            // 1000.
            return new Druck(zeta.Value * (dichte.Value * strömungsGeschwindigkeit.Value * strömungsGeschwindigkeit.Value) / 2);
        }

        /// <summary>
        /// Berechnet den Druckverlust für den angegebenen Kvs-Wert.
        /// </summary>
        /// <param name="kvWert">KV-Wert des Objektes. Objektbezogen auf Druckverlustverhalten.</param>
        /// <param name="volumenstrom">Wasservolumenstrom.</param>
        /// <returns>Druckverlust an diesem Objekt bei den angegebenen Parametern.</returns>
        public static Druck BerechneDruckverlust(KvWert kvWert, Volumenstrom volumenstrom)
        {
            // Kv relation: Δp in bar = (V / Kv)². It is computed on the raw Values, so
            // volumenstrom.Value must be in the flow unit the Kv value refers to. For example, 2 /
            // 4 gives 0.25 bar.
            return Druck.FromBar(Math.Pow(volumenstrom.Value / kvWert.Value, 2));
        }

        /// <summary>
        /// Berechnet den R-Wert einer Rohrleitung aus verschiedenen Parametern. 
        /// </summary>
        /// <param name="innenDurchmesser">Durchmesser des inneren des Rohres.</param>
        /// <param name="fließgeschwindigkeit">Fließgeschwindigkeit des durch das Rohr fließenden Mediums.</param>
        /// <param name="rauigkeit">Rauigkeit des verbundenen Rohres.</param>
        /// <param name="temperatur">Temperatur des Fluids.</param>
        /// <returns>R-Wert des Rohres bei den angegebenen Parametern.</returns>
        public static double GetRwertRohr(Durchmesser innenDurchmesser, StrömungsGeschwindigkeit fließgeschwindigkeit,
            double rauigkeit, Temperatur? temperatur = null)
        {
            // With no temperatur, water density at 10 °C is used. The same default is applied
            // inside GetLambdaRohr, so both factors refer to the same temperature.
            double materialdichteInProzent = Wasser.GetDichte(temperatur ?? new Temperatur(10)).Value;

            // λ / d · v² · ρ / 2, with the diameter converted from millimetres to metres. The
            // result is then divided by 100 as a final scale.
            double r = GetLambdaRohr(innenDurchmesser, fließgeschwindigkeit, rauigkeit, temperatur) *
                       (1.0 / (innenDurchmesser.InMilliMeter / 1000.0)) * (fließgeschwindigkeit.Value * fließgeschwindigkeit.Value) *
                       (materialdichteInProzent / 2) / 100;

            return r;
        }

        /// <summary>
        /// Berechnet den Lambda-Wert einer Rohrleitung aus verschiedenen Parametern.
        /// </summary>
        /// <param name="innenDurchmesser">Durchmesser des inneren des Rohres.</param>
        /// <param name="fließgeschwindigkeit">Fließgeschwindigkeit des durch das Rohr fließenden Mediums.</param>
        /// <param name="rauigkeit">Rauigkeit des verbundenen Rohres.</param>
        /// <param name="temperatur">Temperatur des Fluids.</param>
        /// <returns>Lambda-Wert des Rohres bei den angegebenen Parametern.</returns>
        public static double GetLambdaRohr(Durchmesser innenDurchmesser, StrömungsGeschwindigkeit fließgeschwindigkeit,
                                           double rauigkeit,
                                           Temperatur? temperatur = null)
        {
            // Rechne mm nach m um innenDurchmesserInM zu erhalten
            var innenDurchmesserInM = innenDurchmesser.InMilliMeter / 1000.0;
            // Diameter in metres times velocity, the numerator of the Reynolds number.
            var abgewanderteStrecke = innenDurchmesserInM * fließgeschwindigkeit.Value;
            // Re = v · d / ν, with ν taken at 10 °C when no temperature is given.
            double reynoldsZahl = abgewanderteStrecke / Wasser.GetKinematischeViskosität(temperatur ?? new Temperatur(10)).Value;

            // Zero or negative velocity would make 64 / Re infinite or negative. A tiny positive λ
            // is returned instead.
            if (reynoldsZahl <= 0)
                return 1e-9;

            // Laminar range below Re 2320 uses λ = 64 / Re. For example, Re = 1000 gives 0.064.
            if (reynoldsZahl < 2320.0)
                return 64.0 / reynoldsZahl;

            double lambda;
            // Start value for the fixed-point iteration of the implicit friction equation.
            double lambdaNeu = 0.01;

            // Repeats until successive estimates differ by at most 0.01 % relative.
            do
            {
                lambda = lambdaNeu;
                // One Colebrook step with the roughness converted from mm to m. The expression
                // yields √λ, which is why it is squared next.
                lambdaNeu = 1.0 / (-2 * Math.Log10(2.51 / reynoldsZahl / Math.Sqrt(lambda) +
                                                   (rauigkeit / 1000.0) / 3.71 / innenDurchmesserInM));
                // Turns the √λ from the step above back into λ.
                lambdaNeu *= lambdaNeu;
            } while (!(Math.Abs(lambdaNeu / lambda - 1) <= 0.0001));

            return lambdaNeu;
        }
    }
}
