namespace ZalroZo.CadApi
{
    /// <summary>
    /// Die Linientypen, mit denen Objekte hervorgehoben werden.
    /// </summary>
    public static class CadLineProvider
    {
        /// <summary>
        /// Gestrichelt.
        /// </summary>
        public static CadLineType Predashed
        {
            get { return CadLineType.BrokenLine; }
        }
    }
}
