namespace Talrovel.SimulationBase.Pumps.Pumps
{
    /// <summary>
    /// Regelungsart einer Pumpe. Die Pumpenauslegungsprogramme benennen dieselbe Regelungsart unterschiedlich,
    /// ihre Namen stehen hier als gleichwertige Werte.
    /// </summary>
    public enum PumpControlType
    {
        /// <summary>
        /// Differenzdruck variabel geregelt (GPC: Dp_Var).
        /// </summary>
        VariableDeltaP = 0,
        Dp_Var = VariableDeltaP,

        /// <summary>
        /// Differenzdruck konstant geregelt (Spaix: Dp_Const).
        /// </summary>
        ConstantDeltaP = 1,
        Dp_Const = ConstantDeltaP,

        /// <summary>
        /// Ungeregelt, feste Drehzahlstufen mit Kennlinie (GPC: Constant, Spaix: N_Const).
        /// </summary>
        CharacteristicLine = 2,
        Constant = CharacteristicLine,
        N_Const = CharacteristicLine,

        /// <summary>
        /// Regelungsart beliebig (GPC: Low_Disp).
        /// </summary>
        Low_Disp = 3,

        /// <summary>
        /// Regelungsart unbekannt.
        /// </summary>
        Unknown = 4
    }
}
