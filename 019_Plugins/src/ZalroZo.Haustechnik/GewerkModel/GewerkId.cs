namespace ZalroZo.Haustechnik.GewerkModel {

    /// <summary>
    /// Gewerk ids
    /// </summary>
    public enum GewerkId {


        /// <summary>
        /// Gewerk ALL (XML: All)
        /// </summary>
        ALL = 0,


        /// <summary>
        /// Gewerk TW (XML: TW)
        /// </summary>
        TW = 1,


        /// <summary>
        /// Gewerk AW (XML: AW)
        /// </summary>
        AW = 2,


        /// <summary>
        /// Gewerk HZ (XML: HZ)
        /// </summary>
        HZ = 3,


        /// <summary>
        /// Gewerk HH (XML: HH)
        /// </summary>
        HH = 4,
        
        /// <summary>
        /// Gewerk NG (XML: NG)
        /// </summary>
        NG = 6,
    }
}
