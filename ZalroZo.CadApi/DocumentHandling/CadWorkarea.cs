namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Die Arbeitsfläche der Zeichnung, wie der Benutzer sie einstellt: der Abstand der Rasterpunkte.
    /// </summary>
    public class CadWorkarea
    {
        /// <summary>
        /// Der Abstand der Rasterpunkte in Zeichnungseinheiten.
        /// </summary>
        public double GridSpacing { get; set; }
    }
}
