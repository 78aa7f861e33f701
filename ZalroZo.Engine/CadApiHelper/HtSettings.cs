namespace ZalroZo.Engine.CadApiHelper
{
    /// <summary>
    /// Die Einstellungen der Haustechnik, die sich das Studio merkt.
    /// </summary>
    public class HtSettings
    {
        /// <summary>
        /// Das Netzteil (Heizung, Sanitär, Luft), mit dem zuletzt gearbeitet wurde.
        /// </summary>
        public int LetztesNetzteil { get; set; }
    }
}
