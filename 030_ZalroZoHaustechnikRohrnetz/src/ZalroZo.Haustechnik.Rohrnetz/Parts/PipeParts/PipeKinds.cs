namespace ZalroZo.Haustechnik.Rohrnetz.Parts.PipeParts
{
    /// <summary>
    /// Die Rohrarten (Werte der Stücklisten, z.B. "10").
    /// </summary>
    public enum PipeKinds
    {
        /// <summary>
        /// Die Rohrart "sdrVpvpL" (Wert 10 der Stücklisten).
        /// </summary>
        sdrVpvpL = 10
    }
}
