/*
 * Computes the peak volumetric flow from the total volumetric flow with the power formula A · V^B
 * − C, whose coefficients depend on the chosen building type. ResetValues loads the coefficients
 * for the current type into shared fields. Both constructors and the Type setter call it, and
 * BerechneSpitzenvolumenstrom reads those fields on every call. Only FactorB can be set from
 * outside, so a custom exponent has to be assigned after the type is chosen, because a type change
 * reloads every coefficient.
 */
using System;

namespace Talrovel.TW.Calculation.SimultaneousDemand
{
    ///<summary>Berechnet Gleichzeitigkeitsfaktoren für die Berechung von Druckverlusten nach DIN 1988-300</summary>
    public class SimultaneousDemandCalculator
    {
        #region fields

        /// <summary>
        /// Starts as Wohnhaus, so the parameterless constructor loads the Wohnhaus coefficients.
        /// </summary>
        private SimultaneousDemandType type = SimultaneousDemandType.Wohnhaus;

        /// <summary>Gibt an, für welchen Gebäudetyp die Formel gelten soll</summary>
        public SimultaneousDemandType Type
        {
            get { return type; }
            set
            {
                // Only a real change calls ResetValues. Assigning the current type again keeps a
                // custom FactorB, while switching type overwrites it with the table exponent.
                if (this.type != value)
                {
                    this.type = value;
                    this.ResetValues();
                }
            }
        }

        /// <summary>
        /// Multiplier A of the formula; written only by ResetValues.
        /// </summary>
        private double factorA;

        /// <summary>Faktor A: siehe DIN 1988-300, Abbildung 3.</summary>
        public double FactorA
        {
            get { return this.factorA; }
        }

        private double factorB;

        /// <summary>Faktor B: siehe DIN 1988-300, Abbildung 3.</summary>
        public double FactorB
        {
            get { return this.factorB; }
            // This is the only writable coefficient. A new value takes effect on the next
            // BerechneSpitzenvolumenstrom call and is replaced on the next type change.
            set { this.factorB = value; }
        }

        /// <summary>
        /// minB and maxB are filled per type by ResetValues and exposed only through getters; the
        /// peak-flow formula does not read them.
        /// </summary>
        private double minB;

        /// <summary>minB: siehe DIN 1988-300, Abbildung 3. Ungültig für 0 bis 0,2 l/s</summary>
        public double MinB
        {
            get { return this.minB; }
        }

        private double maxB;

        /// <summary>maxB: siehe DIN 1988-300, Abbildung 3. Ungültig für 0 bis 0,2 l/s</summary>
        public double MaxB
        {
            get { return this.maxB; }
        }

        /// <summary>
        /// Subtrahend C, removed after the power term.
        /// </summary>
        private double factorC;

        ///<summary>FactorC: siehe DIN 1988-300, Abbildung 3. Ungültig für 0 bis 0,2 l/s</summary>
        public double FactorC
        {
            get { return this.factorC; }
        }

        #endregion

        #region constructors

        ///<summary>Leerer Konstruktor.</summary>
        public SimultaneousDemandCalculator()
        {
            // Loads the coefficients for the default Wohnhaus type.
            this.ResetValues();
        }

        ///<summary>Konstruktor.</summary>
        public SimultaneousDemandCalculator(SimultaneousDemandType type, double factor1)
        {
            this.type = type;
            this.ResetValues();
            // factorB is assigned after ResetValues because ResetValues would otherwise replace
            // factor1 with the exponent from the table. A, C, minB and maxB still come from the
            // type.
            this.factorB = factor1;
        }

        #endregion

        #region Localization

        ///<summary>Berechnet den Spitzenvolumenstrom aus dem Summenvolumenstrom</summary>
        public double BerechneSpitzenvolumenstrom(double summenvolumenstrom)
        {
            // Ungültig für 0 bis 0,2 l/s
            if (summenvolumenstrom < 0.2)
            {
                // Inputs below 0.2, including negatives, pass through unchanged. For Wohnhaus,
                // 0.19 returns 0.19, while 0.2 goes through the formula: 1.48 · 0.2^0.19 − 0.94 ≈
                // 0.15.
                return summenvolumenstrom;
            }

            // Wohnhaus example: at 1.0 the result is 1.48 · 1 − 0.94 = 0.54, and at 100 it is 1.48
            // · 2.40 − 0.94 ≈ 2.61.
            return factorA * Math.Pow(summenvolumenstrom, factorB) - factorC;
        }

        ///<summary>Setzt die Werte je nach SimultaneousDemandType zurück</summary>
        public void ResetValues()
        {
            // Each named case writes all five fields. Schule and Verwaltungsgebaude share one
            // coefficient set, and so do Wohnhaus and Seniorenheim.
            switch (this.type)
            {
                case SimultaneousDemandType.Wohnhaus:
                    this.factorA = 1.48;
                    this.factorB = 0.19;
                    this.factorC = 0.94;
                    this.minB = 0.09;
                    this.maxB = 0.29;
                    break;

                case SimultaneousDemandType.Krankenhaus:
                    this.factorA = 0.75;
                    this.factorB = 0.44;
                    this.factorC = 0.18;
                    this.minB = 0.30;
                    this.maxB = 0.54;
                    break;

                case SimultaneousDemandType.Hotel:
                    this.factorA = 0.7;
                    this.factorB = 0.48;
                    this.factorC = 0.13;
                    this.minB = 0.34;
                    this.maxB = 0.58;
                    break;

                case SimultaneousDemandType.Schule:
                    this.factorA = 0.91;
                    this.factorB = 0.31;
                    this.factorC = 0.38;
                    this.minB = 0.21;
                    this.maxB = 0.41;
                    break;

                case SimultaneousDemandType.Verwaltungsgebaude:
                    this.factorA = 0.91;
                    this.factorB = 0.31;
                    this.factorC = 0.38;
                    this.minB = 0.21;
                    this.maxB = 0.41;
                    break;

                case SimultaneousDemandType.Seniorenheim:
                    this.factorA = 1.48;
                    this.factorB = 0.19;
                    this.factorC = 0.94;
                    this.minB = 0.09;
                    this.maxB = 0.29;
                    break;

                case SimultaneousDemandType.Pflegeheim:
                    this.factorA = 1.4;
                    this.factorB = 0.14;
                    this.factorC = 0.92;
                    this.minB = 0.04;
                    this.maxB = 0.24;
                    break;
                // A value outside the seven named members keeps the previously loaded
                // coefficients, or zeros if none were ever loaded.
                default:
                    break;
            }
        }

        #endregion
    }

    /// <summary>Enthält die im Gleichzeitigkeitsfaktordiagramm aufgeführten Nutzungsarten.</summary>
    public enum SimultaneousDemandType
    {
        ///<summary>Wohnhäuser, Alten-, Pflegeheime</summary>
        Wohnhaus = 0,
        ///<summary>Krankenhäuser, Kurhäuser</summary>
        Krankenhaus = 1,
        ///<summary>Hotels</summary>
        Hotel = 2,
        ///<summary>Schulen</summary>
        Schule = 3,
        ///<summary>Verwaltungsgebäude</summary>
        Verwaltungsgebaude = 4,
        ///<summary>Altenheim</summary>
        Seniorenheim = 5,
        ///<summary>Pflegeheim</summary>
        Pflegeheim = 6,
    }
}
