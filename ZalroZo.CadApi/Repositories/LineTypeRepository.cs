namespace ZalroZo.CadApi.Repositories
{
    /// <summary>
    /// Die Linientypen der aktiven Zeichnung einer CAD-Anwendung.
    /// </summary>
    public abstract class LineTypeRepository : CadRepository
    {
        public abstract void ActivateLineType(CadLineType lineType);

        public abstract bool ExistsLineType(CadLineType lineType);

        public abstract bool ExistsLineType(string lineTypeID);

        /// <summary>
        /// Legt die Linientypen an, die das Studio zeichnet.
        /// </summary>
        public abstract void CreateDefaultLineTypes();
    }
}
