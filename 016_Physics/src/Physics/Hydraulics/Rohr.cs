using System;
using Talrovel.DomainTypes;
using Talrovel.Physics.Stoffwerte;

namespace Talrovel.Physics.Hydraulics
{
    /// <summary>
    /// GetRwert   			Vorgang: Berechnet den R-Wert gemäß DIN 4708
    /// GetLambda   		Vorgang: Berechnet die Rohrreibungszahl lambda
    ///
    /// GetRwert  = GetLambda * (1 / d) * (v * v) * (dichte / 2);
    /// 
    /// GetLambda: lambda = 64/Re            , Re <= 2.320 laminar nach Hagen-Poiseuille
    ///            1/lambda = -2 * log( 2,51/(Re lambda) + k/(3,71 * d) )
    ///                                      mit k = Rauhigkeit
    /// </summary>
    public static class Rohr
    {
        /// <summary>
        /// Berechnet den R-Wert nach DIN 4708 T2.
        /// </summary>
        /// <param name="innenDurchmesser">Innendurchmesser des Rohres.</param>
        /// <param name="strömungsGeschwindigkeit">Strömungsgeschwindigkeit im Rohr.</param>
        /// <param name="length">Länge des Rohres.</param>
        /// <param name="temperatur">Temperatur im Rohr.</param>
        /// <returns>R-Wert nach DIN EN 12831.</returns>
        public static RWert GetRWert(Durchmesser innenDurchmesser, StrömungsGeschwindigkeit strömungsGeschwindigkeit, Länge length, Temperatur temperatur)
        {
            // R = λ / d · v² · ρ / 2 with ρ at the given temperature. innenDurchmesser.Value is
            // used as is, unlike HydraulicCalculator, which converts from millimetres. For
            // example, λ = 0.02, d = 0.02, v = 1 and ρ = 1000 give 500.
            return new RWert(GetLambda(innenDurchmesser, strömungsGeschwindigkeit, length, temperatur).Value 
                * (1.0 / (innenDurchmesser.Value)) * (strömungsGeschwindigkeit.Value * strömungsGeschwindigkeit.Value) * (Wasser.GetDichte(temperatur).Value / 2));
        }

        /// <summary>
        /// Berechnet die Rohrreibungszahl lambda.
        /// 
        /// GetLambda: lambda = 64/Re            , Re <= 2.320 laminar nach Hagen-Poiseuille
        ///            1/lambda = -2 * log( 2,51/(Re lambda) + k/(3,71 * d) )
        ///                                      mit k = Rauhigkeit
        /// 
        /// Berechnung gemäß:
        /// Informationen für Rohrnetze, BDH Druckschrift 3, 3. Auflage 1990, S. 13
        ///
        /// </summary>
        /// <param name="innenDurchmesser">Innendurchmesser des Rohres.</param>
        /// <param name="strömungsGeschwindigkeit">Strömungsgeschwindigkeit im Rohr.</param>
        /// <param name="length">Länge.</param>
        /// <param name="temperatur">Temperatur des Fluids im Rohr.</param>
        /// <returns>Berechnete Rohrreibung.</returns>
        public static Rohrreibungszahl GetLambda(Durchmesser innenDurchmesser, StrömungsGeschwindigkeit strömungsGeschwindigkeit, Länge length, Temperatur temperatur)
        {
            // Re = d · v / ν, using the raw diameter Value.
            double reynoldsZahl = innenDurchmesser.Value * strömungsGeschwindigkeit.Value / Wasser.GetKinematischeViskosität(temperatur).Value;

            // Zero or negative Re returns a tiny λ instead of dividing by zero in 64 / Re.
            if (reynoldsZahl <= 0)
                return new Rohrreibungszahl(1e-9);

            // Laminar branch below Re 2320.
            if (reynoldsZahl < 2320.0)
                return new Rohrreibungszahl(64.0 / reynoldsZahl);

            double lambdaNeu; // aktueller lambda -Wert
            // Despite the names, lambdaAlt holds the newest estimate after each pass, and it is
            // the value returned.
            double lambdaAlt = 0.01; // letzter lambda-Wert

            // Stops once the relative change between passes is at most 0.0001.
            do
            {
                lambdaNeu = lambdaAlt;
                lambdaAlt = 1.0 / (-2 * Math.Log10(2.51 / reynoldsZahl / Math.Sqrt(lambdaNeu) + (length.Value / 1000.0) / 3.71 / innenDurchmesser.Value));
                // The step yields √λ, so it is squared to get λ.
                lambdaAlt *= lambdaAlt;
            } while (!(Math.Abs(lambdaAlt / lambdaNeu - 1) <= 0.0001));

            return new Rohrreibungszahl(lambdaAlt);
        }
    }
}
