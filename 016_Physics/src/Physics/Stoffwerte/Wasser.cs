using System;
using System.Collections.Generic;
using Talrovel.DomainTypes;
using Talrovel.Physics.Hydraulics;
using Talrovel.Physics.Kennlinien;

namespace Talrovel.Physics.Stoffwerte
{
    /// <summary>
    /// Eigenschaften von Wasser.
    /// </summary>
    public static class Wasser
    {
        /// <summary>
        /// Largest temperature step, in K, used when averaging density over a range.
        /// </summary>
        private const double TemperaturIntervallMax = 5;

        public static SpezifischeWärmekapazität SpezifischeWärmekapazitätBei0GradC = SpezifischeWärmekapazität.FromJouleProKgUndKelvin(4218);

        public static SpezifischeWärmekapazität SpezifischeWärmekapazitätBei20GradC = SpezifischeWärmekapazität.FromJouleProKgUndKelvin(4182);

        /// <summary>
        /// Fixed mean heat capacity used by GetMittlereSpezifischeWärmeKapazität and
        /// GetTemperaturErhöhung. Changing it shifts every energy, power and volume-flow conversion
        /// in this class.
        /// </summary>
        public static SpezifischeWärmekapazität SpezifischeWärmekapazitätMittel = SpezifischeWärmekapazität.FromJouleProKgUndKelvin(4190);

        public static Dichte DichteBei0GradC = Dichte.FromKgProM3(999.84);

        public static Dichte DichteBei20GradC = Dichte.FromKgProM3(998.2);

        /// <summary>
        /// The spline is built once, on first access. Lazy&lt;T&gt; in its default mode also
        /// serialises concurrent first access.
        /// </summary>
        private static readonly Lazy<SplineKennlinie> Wärmeleitfähigkeiten = new Lazy<SplineKennlinie>(CreateWärmeleitfähigkeiten);

        private static SplineKennlinie CreateWärmeleitfähigkeiten()
        {
            // Thermal conductivity support points every 20 °C from 0 to 100 °C.
            return new SplineKennlinie(new List<SplineStützPunkt>
                                           {
                                               new SplineStützPunkt(0, 0.569),
                                               new SplineStützPunkt(20, 0.604),
                                               new SplineStützPunkt(40, 0.632),
                                               new SplineStützPunkt(60, 0.654),
                                               new SplineStützPunkt(80, 0.67),
                                               new SplineStützPunkt(100, 0.681)
                                           });
        }

        /// <summary>
        /// Berechnet die Dichte von Wasser in Abhängigkeit von der Temperatur.
        /// </summary>
        /// <param name="temperatur">Temperatur</param>
        /// <returns>Dichte des Wassers</returns>
        public static Dichte GetDichte(Temperatur temperatur)
        {
            Dichte dichte;

            // At or below 4 °C density is fixed at 1000. This also keeps Math.Pow from receiving a
            // negative base with a fractional exponent, which yields NaN. Example: at 24 °C,
            // 2^1.65 ≈ 3.14, giving about 996.86.
            if (temperatur.Value > 4)
            {
                dichte = new Dichte(1000 - Math.Pow((temperatur.Value - 4) / 10.0, 1.65));
            }
            else
            {
                dichte = new Dichte(1000);
            }

            return dichte;
        }

        /// <summary>
        /// Ermittelt die Mittlere Dichte von Wasser im gegebenen Temperaturbereich.
        /// </summary>
        /// <param name="temperaturMax">Maximale Temperatur</param>
        /// <param name="temperaturMin">Minimale Temperatur</param>
        /// <returns>Mittlere Dichte des Wassers</returns>
        internal static Dichte GetMittlereDichte(Temperatur temperaturMax, Temperatur temperaturMin)
        {
            // Valid range is 0 to 100 °C. Both bounds are checked before any averaging.
            if (temperaturMax.Value > 100)
            {
                throw new ArgumentOutOfRangeException("temperaturMax",
                                                      "Ermittlung der mittleren Dichte von Wasser: Maximaler Temperatur (100 °C) überschritten");
            }

            if (temperaturMin.Value < 0)
            {
                throw new ArgumentOutOfRangeException("temperaturMin",
                                                      "Ermittlung der mittleren Dichte von Wasser: Minimale Temperatur (0 °C) unterschritten");
            }

            // Throws for equal or reversed temperatures. This runs before the step width is
            // computed, which would otherwise divide by zero.
            TemperaturDifferenz spreizung = GetSpreizung(temperaturMin, temperaturMax);

            double dichteSumme = 0.0;
            Temperatur mittleTemp = temperaturMin;
            // Splits the spread into equal steps of at most 5 K. For example, 10 to 70 gives 12
            // steps of 5 K, and 10 to 22 gives 3 steps of 4 K.
            TemperaturDifferenz schrittweite = new TemperaturDifferenz(spreizung.Value / Math.Ceiling(spreizung.Value / TemperaturIntervallMax));
            int intervallCount = 0;

            // Samples both ends of the range. Because temperaturMin is below temperaturMax, at
            // least one sample is taken, so intervallCount is never zero below.
            while (mittleTemp <= temperaturMax)
            {
                dichteSumme += GetDichte(mittleTemp).Value;
                mittleTemp += schrittweite;
                intervallCount++;
            }

            // Plain arithmetic mean of the sampled densities.
            return new Dichte(dichteSumme / intervallCount);
        }

        /// <summary>
        /// Ermittlung der spezifischen Wärmekapazität von Wasser in Abhängigkeit von der Temperatur
        /// </summary>
        /// <param name="temperatur">Temperatur</param>
        /// <returns>Spezifische Wärmekapazität</returns>
        internal static SpezifischeWärmekapazität GetSpezifischeWärmeKapazität(Temperatur temperatur)
        {
            // Even polynomial in the distance from 40 °C. At 40 °C it gives exactly 4180, and
            // values rise on both sides.
            double z = (temperatur.Value - 40) / (320);
            double zz = z * z;
            return new SpezifischeWärmekapazität(1000.0 * (4.18 + zz + zz * zz));
        }

        /// <summary>
        /// Berechnet die mittlere spezifische Wärmekapazität des Wassers im gegebenen Temperaturbereich (vereinfacht).
        /// </summary>
        /// <param name="temperaturMax">Maximale Temperatur</param>
        /// <param name="temperaturMin">Minimale Temperatur</param>
        /// <returns>Spezifische Wärmekapazität für den gegebenen Temperaturbereich (vereinfacht)</returns>
        internal static SpezifischeWärmekapazität GetMittlereSpezifischeWärmeKapazität(Temperatur temperaturMax, Temperatur temperaturMin)
        {
            // Both arguments are ignored, and the constant mean value 4190 is always returned.
            return SpezifischeWärmekapazitätMittel;
        }

        /// <summary>
        /// Berechnung der dynamischen Viskosität
        /// </summary>
        public static DynamischeViskosität GetDynamischeViskosität(Temperatur temperatur)
        {
            // Example: at 20 °C the denominator is about 1.794, giving roughly 0.0010006.
            return new DynamischeViskosität(0.001795 / (1 + 0.036 * temperatur.Value + 0.000185 * temperatur.Value * temperatur.Value));
        }

        /// <summary>
        /// Berechnung der kinematischen Viskosität
        /// </summary>
        public static KinematischeViskosität GetKinematischeViskosität(Temperatur temperatur)
        {
            // Example: at 20 °C the denominator is about 1.762, giving roughly 1.01e-6.
            return new KinematischeViskosität(0.000001780 / (1 + 0.0337 * temperatur.Value + 0.000221 * temperatur.Value * temperatur.Value));
        }

        /// <summary>
        /// Konvertiert Energie in Volumen Wasser
        /// Regel: Q = V.rho.c.(Tvl - Trl) [m³]
        /// </summary>
        /// <param name="engergie">Ungekürzte Energie</param>
        /// <param name="temperaturMin">Minimale Temperatur. Etwa Rücklauftemperatur</param>
        /// <param name="temperaturMax">Maximale Temperatur. Etwa Vorlauftemperatur</param>
        /// <returns>Volumen Wasser</returns>
        public static Volumen ConvertEnergieToVolumen(Energie engergie, Temperatur temperaturMin, Temperatur temperaturMax)
        {
            // The spread is checked first, so equal or reversed temperatures throw before the
            // range checks in GetMittlereDichte.
            TemperaturDifferenz spreizung = GetSpreizung(temperaturMin, temperaturMax);

            // V = Q / (ρ · c · ΔT), with ρ averaged over the range and c the fixed mean value.
            return new Volumen(engergie.Value /
                               (GetMittlereDichte(temperaturMax, temperaturMin).Value *
                                GetMittlereSpezifischeWärmeKapazität(temperaturMax, temperaturMin).Value *spreizung.Value));
        }


        /// <summary>
        /// Konvertiert Volumen in Energie
        /// Regel: Q = V.rho.c.(Tvl - Trl) [m³]
        /// </summary>
        /// <param name="volumen">Volumen bzw. die Kapazität des Speichers</param>
        /// <param name="temperaturMin">Minimale Temperatur. Bspw. Rücklauftemperatur</param>
        /// <param name="temperaturMax">Maximale Temperatur. Bspw. Vorlauftemperatur</param>
        /// <returns>Energie</returns>
        public static Energie GetEnergieInhalt(Volumen volumen, Temperatur temperaturMin, Temperatur temperaturMax)
        {
            TemperaturDifferenz spreizung = GetSpreizung(temperaturMin, temperaturMax);

            // Q = V · ρ · c · ΔT, the inverse of ConvertEnergieToVolumen for the same
            // temperatures.
            return new Energie(volumen.Value *
                               GetMittlereDichte(temperaturMax, temperaturMin).Value *
                               GetMittlereSpezifischeWärmeKapazität(temperaturMax, temperaturMin).Value *spreizung.Value);
        }

        /// <summary>
        /// Konvertiert Leistung in Volumenstrom
        /// </summary>
        /// <param name="leistung">Leistung</param>
        /// <param name="temperaturMin">Minimale Temperatur. Etwa Rücklauftemperatur</param>
        /// <param name="temperaturMax">Maximale Temperatur. Etwa Vorlauftemperatur</param>
        /// <returns>Volumenstrom</returns>
        public static Volumenstrom ConvertLeistungToVolumenstrom(Leistung leistung, Temperatur temperaturMin, Temperatur temperaturMax)
        {
            TemperaturDifferenz spreizung = GetSpreizung(temperaturMin, temperaturMax);

            // Same relation as ConvertEnergieToVolumen, with power in place of energy.
            return new Volumenstrom(leistung.Value /
                                    (GetMittlereDichte(temperaturMax, temperaturMin).Value *
                                     GetMittlereSpezifischeWärmeKapazität(temperaturMax, temperaturMin).Value *spreizung.Value));
        }

        /// <summary>
        /// Konvertiert die Leistung und den Volumenstrom in eine Temperaturdifferenz.
        /// </summary>
        /// <param name="wasserstrom">Aktueller Wasserstrom.</param>
        /// <param name="leistung">Zu kalkulierende Leistung.</param>
        public static TemperaturDifferenz GetTemperaturErhöhung(Wasserstrom wasserstrom, Leistung leistung)
        {
            // Uses only the mass flow and the fixed mean heat capacity. The stream's temperature
            // does not enter. For example, 4190 at 1 kg/s gives 1 K. A zero mass flow gives
            // Infinity.
            return new TemperaturDifferenz (leistung.Value / (wasserstrom.Massenstrom.Value * SpezifischeWärmekapazitätMittel.Value));
        }

        /// <summary>
        /// Konvertiert Massenstrom in Leistung
        /// </summary>
        /// <param name="massenstrom">Massenstrom</param>
        /// <param name="temperaturMin">Minimale Temperatur. Etwa Rücklauftemperatur</param>
        /// <param name="temperaturMax">Maximale Temperatur. Etwa Vorlauftemperatur</param>
        /// <returns>Leistung</returns>
        public static Leistung ConvertMassenstromToLeistung(Massenstrom massenstrom, Temperatur temperaturMin, Temperatur temperaturMax)
        {
            TemperaturDifferenz spreizung = GetSpreizung(temperaturMin, temperaturMax);

            // No density is needed because the flow is already a mass flow.
            return new Leistung(massenstrom.Value *
                                GetMittlereSpezifischeWärmeKapazität(temperaturMax, temperaturMin).Value *spreizung.Value);
        }

        /// <summary>
        /// Konvertiert Volumenstorm in Leistung
        /// </summary>
        /// <param name="volumenstrom">Volumenstrom</param>
        /// <param name="temperaturMin">Minimale Temperatur. Etwa Rücklauftemperatur</param>
        /// <param name="temperaturMax">Maximale Temperatur. Etwa Vorlauftemperatur</param>
        /// <returns>Leistung</returns>
        public static Leistung ConvertVolumenstromToLeistung(Volumenstrom volumenstrom, Temperatur temperaturMin, Temperatur temperaturMax)
        {
            // Converts to mass flow with the density averaged over the range, not at a single
            // temperature.
            return ConvertMassenstromToLeistung(volumenstrom * GetMittlereDichte(temperaturMax, temperaturMin), temperaturMin, temperaturMax);
        }

        private static TemperaturDifferenz GetSpreizung(Temperatur temperaturMin, Temperatur temperaturMax)
        {
            // Equal temperatures are rejected before the order check, so an equal pair reports the
            // zero-spread case.
            if (temperaturMax.Value == temperaturMin.Value)
            {
                throw new ArgumentOutOfRangeException("Die Spreizung muss größer als 0 sein.");
            }

            if (temperaturMax.Value < temperaturMin.Value)
            {
                throw new ArgumentOutOfRangeException("Die hohe Temperatur muss höher als die niedrige Temperatur sein.");
            }

            return new TemperaturDifferenz(temperaturMax.Value - temperaturMin.Value);
        }

        public static Massenstrom ConvertVolumenstromToMassenstrom(Volumenstrom volumenstrom, Temperatur temperatur)
        {
            // Density at the single given temperature, not a range average.
            return new Massenstrom(volumenstrom.Value * GetDichte(temperatur).Value);
        }

        public static Volumenstrom ConvertMassenstromToVolumenstrom(Massenstrom massenstrom, Temperatur temperatur)
        {
            // Inverse of ConvertVolumenstromToMassenstrom at the same temperature.
            return new Volumenstrom(massenstrom.Value / GetDichte(temperatur).Value);
        }

        /// <summary>
        /// Aktuelle Wärmeleitfähigkeit von Wasser in W/(m K)
        /// </summary>
        /// <returns>Wärmeleitfähigkeit Wasser</returns>
        public static Wärmeleitfähigkeit GetWärmeleitfähigkeit(Temperatur temperatur)
        {
            // Evaluates the lazily built spline, so the first call pays for its construction.
            return new Wärmeleitfähigkeit(Wärmeleitfähigkeiten.Value.ErzeugendeFunktion((temperatur.Value)));
        }

        /// <summary>
        /// Ermittelt die Prandtl-Zahl für Wasser.
        /// </summary>
        /// <param name="temperatur">Temperatur des Wassers.</param>
        /// <returns>Prandtlzahl des Wassers bei der gewünschten Temperatur.</returns>
        public static double GetPrandtlZahl(Temperatur temperatur)
        {
            // Pr = η · c / λ, with all three properties taken at the same temperature.
            return GetDynamischeViskosität(temperatur).Value * GetSpezifischeWärmeKapazität(temperatur).Value /
                   GetWärmeleitfähigkeit(temperatur).Value;
        }
    }
}
