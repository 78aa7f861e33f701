namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Die Namen der Detailattribute der Objekte.
    /// </summary>
    public static class AttributNames
    {
        /// <summary>
        /// Der DIN-Zusatz der Nennweite eines Rohrs.
        /// </summary>
        public const string DINSuffix = "DINSuffix";
    }
}
