using Talrovel.DomainTypes;

namespace Talrovel.Physics.WärmetauscherBerechnung
{
    /// <summary>
    /// Berechnungsergebnis für die eine Seite des Wärmetauschers
    /// </summary>
    internal class WärmetauscherSeitenBerechnungsErgebnis
    {
        /// <summary>
        /// Mittlere Fluidtemperatur von Primär- oder Sekundärfluid.
        /// </summary>
        public Temperatur MittlereFluidTemperatur { get; set; }
        
        /// <summary>
        /// Temperaturänderungsgrad
        /// </summary>
        public double TemperaturÄnderungsGrad { get; set; }

        /// <summary>
        /// Anzahl der Übertragungseinheiten (Number of Transfer Units - NTU)
        /// </summary>
        public double ÜbertragungsEinheiten { get; set; }

        /// <summary>
        /// Kapazitätsstromverhältnis
        /// </summary>
        public double KapazitätsstromVerhältnis { get; set; }

        /// <summary>
        /// Reynoldszahl
        /// </summary>
        public double ReynoldsZahl { get; set; }

        /// <summary>
        /// Prandtlzahl
        /// </summary>
        public double PrandtlZahl { get; set; }

        /// <summary>
        /// Wärmeleitfähigkeit des jeweiligen Fluids im Wärmetauscher
        /// </summary>
        public Wärmeleitfähigkeit WärmeleitfähigkeitFluid { get; set; }

        /// <summary>
        /// Wärmeübergangskoeffizient
        /// </summary>
        public Wärmeübertragungskoeffizient Wärmeübergangskoeffizient { get; set; }
    }
}
