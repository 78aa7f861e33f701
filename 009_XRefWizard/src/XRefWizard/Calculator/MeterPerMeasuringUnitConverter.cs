/*
 * Maps VectorDraw insertion-unit values to metres per drawing unit. MeasurementConvert reads a
 * document's InsUnits through this table, giving the factor that scales drawing coordinates to
 * metres.
 */
using System.Collections.Generic;
using VectorDraw.Professional.vdObjects;

namespace ZalroZo.CadEditor.XRefWizard.Calculator
{
    #region Using Directives

    #endregion

    public static class MeterPerMeasuringUnitConverter
    {
        #region Fields

        /// <summary>
        /// Each value is how many metres one drawing unit is; NoUnits counts as metres. Example: Mm
        /// gives 0.001, so 2500 units become 2.5 m. The field is public and mutable, so an entry
        /// changed anywhere affects every later lookup.
        /// </summary>
        public static Dictionary<vdDocument.InsUnitsEnum, double> MeasuringUnits = new Dictionary<vdDocument.InsUnitsEnum, double>
                    {
                        {vdDocument.InsUnitsEnum.NoUnits, 1},
                        {vdDocument.InsUnitsEnum.In, 0.0254},
                        {vdDocument.InsUnitsEnum.Ft, 0.3048},
                        {vdDocument.InsUnitsEnum.Mi, 1609.344},
                        {vdDocument.InsUnitsEnum.Mm, 0.001},
                        {vdDocument.InsUnitsEnum.Cm, 0.01},
                        {vdDocument.InsUnitsEnum.m, 1},
                        {vdDocument.InsUnitsEnum.Km, 1000},
                        {vdDocument.InsUnitsEnum.Microinch, 2.540E-8},
                        {vdDocument.InsUnitsEnum.Mils, 2.540E-5},
                        {vdDocument.InsUnitsEnum.Yards, 0.9144},
                        {vdDocument.InsUnitsEnum.A, 0.0000000001},
                        {vdDocument.InsUnitsEnum.Nm, 1.000E-9},
                        {vdDocument.InsUnitsEnum.UM, 0.000001},
                        {vdDocument.InsUnitsEnum.DM, 0.1},
                        {vdDocument.InsUnitsEnum.Dam, 10},
                        {vdDocument.InsUnitsEnum.Him, 100},
                        {vdDocument.InsUnitsEnum.Hmm, 1000000000},
                        {vdDocument.InsUnitsEnum.AU, 149597871000},
                        {vdDocument.InsUnitsEnum.LY, 9.460730000000000e+015},
                        {vdDocument.InsUnitsEnum.PARSEC, 3.085677600000000e+016}
                    };

        #endregion

        #region Methods

        public static double GetMeterPerMeasuringUnit(
            this vdDocument.InsUnitsEnum insUnitsEnum)
        {
            return 0;
        }

        /// <summary>
        /// The metres per drawing unit of the document (its <see cref="vdDocument.InsUnits"/>).
        /// </summary>
        public static double MeasurementConvert(this vdDocument document)
        {
            // The dictionary indexer throws KeyNotFoundException for an InsUnits value missing
            // from the table.
            return MeasuringUnits[document.InsUnits];
        }

        #endregion
    }
}
