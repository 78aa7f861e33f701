namespace ZalroZo.Haustechnik.GewerkModel
{
    /// <summary>
    /// Die Dienste, die die Gewerke gemeinsam nutzen.
    /// </summary>
    public class StudioServices
    {
        private static readonly StudioServices _instance = new StudioServices();

        public static StudioServices Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Der Dienst der Haustechnik (ein <see cref="GewerkEntityBase"/> mit den Layern der Gewerke).
        /// </summary>
        public object HaustechnikService { get; set; }
    }
}
