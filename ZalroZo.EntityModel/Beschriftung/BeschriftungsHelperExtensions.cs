namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Der Zugang zum <see cref="BeschriftungsHelper"/> eines Objekts.
    /// </summary>
    public static class BeschriftungsHelperExtensions
    {
        private static readonly BeschriftungsHelper DefaultHelper = new BeschriftungsHelper();

        /// <summary>
        /// Der Helfer, mit dem das Objekt beschriftet wird. Die Objekte hier haben keinen eigenen: der allgemeine.
        /// </summary>
        public static BeschriftungsHelper GetBeschriftungsHelperOrDefault(this IBeschriftbareEntity entity)
        {
            return DefaultHelper;
        }
    }
}
