/*
 * Checks the heat-exchanger service with a fixed plate exchanger: the capacity and both outlet
 * temperatures for given inlets and mass flows, and the rejection of a secondary side hotter than
 * the primary.
 */
using System;
using Talrovel.DomainTypes;
using Talrovel.Physics.WärmetauscherBerechnung;
using Xunit;

namespace Product.Tests.Physics
{
    public class WaermetauscherTests
    {
        /// <summary>
        /// Twenty plates of 0.05 m² each, 0.5 mm walls of conductivity 15, and 0.001 m² of flow
        /// section on either side.
        /// </summary>
        class Plattenwärmetauscher : IWärmetauscher
        {
            public Fläche PlattenOberfläche { get { return new Fläche(0.05); } }
            public int PlattenAnzahl { get { return 20; } }
            public Länge PlattenWandstärke { get { return Länge.FromMilliMeter(0.5); } }
            public Wärmeleitfähigkeit PlattenWärmeleitfähigkeit { get { return new Wärmeleitfähigkeit(15); } }
            public Fläche GetEffektiverStrömungsquerschnitt(WärmetauscherSeite seite) { return new Fläche(0.001); }
        }

        static StatusWärmetauscherSeite Seite(double eintritt, double kgProS)
        {
            return new StatusWärmetauscherSeite { Eintrittstemperatur = new Temperatur(eintritt), Massenstrom = new Massenstrom(kgProS) };
        }

        [Fact]
        public void CapacityForBothSidesInletTemperaturesAndMassFlows()
        {
            StatusWärmetauscherSeite primär = Seite(70, 0.5), sekundär = Seite(10, 0.5);

            Leistung leistung = new WärmetauscherBerechnungsService().BerechneWärmetauscherLeistung(new Plattenwärmetauscher(), primär, sekundär);

            // The upper bound is the most that could pass: 0.5 kg/s · 4190 J/(kg·K) · (70 − 10) K
            // = 125.7 kW.
            Assert.InRange(leistung.InKW, 40, 125.7);
            // The secondary side warms by Q/(ṁ·c). With equal mass flows the primary cools by the
            // same amount, and the call is expected to have written both outlet temperatures into
            // the side objects.
            double erwärmung = leistung.Value / (0.5 * 4190);
            Assert.Equal(10 + erwärmung, sekundär.Austrittstemperatur.Value, 1);
            Assert.Equal(70 - erwärmung, primär.Austrittstemperatur.Value, 1);
        }

        [Fact]
        public void SecondaryInletHotterThanPrimaryIsRejected()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() =>
                new WärmetauscherBerechnungsService().BerechneWärmetauscherLeistung(new Plattenwärmetauscher(), Seite(40, 0.5), Seite(60, 0.5)));
        }
    }
}
