/*
 * Checks pipe pressure loss, the friction factor in laminar and turbulent flow, and three other
 * pressure-loss formulas against hand-worked numbers.
 */
using Talrovel.DomainTypes;
using Talrovel.Physics.Hydraulics;
using Xunit;

namespace Product.Tests.Physics
{
    public class HydraulicsTests
    {
        static readonly Durchmesser Dn20 = Durchmesser.FromMilliMeter(20);
        static readonly Temperatur Kalt = new Temperatur(10);

        [Fact]
        public void PressureLossOfAPipeFromFlowDiameterAndLength()
        {
            // 0.5 l/s through a 20 mm bore of area π·0.01² = 3.1416e-4 m² gives 0.0005 / 3.1416e-4
            // = 1.5915 m/s.
            StrömungsGeschwindigkeit v = Volumenstrom.FromLtrProSek(0.5).GetStrömungsGeschwindigkeit(Dn20);
            Länge rohrlänge = Länge.FromMeter(10);

            RWert r = Rohr.GetRWert(Dn20, v, Länge.FromMeter(0.0015), Kalt);
            Druck druckverlust = Druck.FromHPa(r.InHPaProM * rohrlänge.InMeter);

            Assert.Equal(1.5915, v.Value, 4);
            Assert.InRange(druckverlust.InHPa, 157, 158);
            Assert.Equal(r.InHPaProM, HydraulicCalculator.GetRwertRohr(Dn20, v, 0.0015, Kalt), 2);
        }

        [Fact]
        public void LambdaIs64ByReynoldsInLaminarFlowAndFromColebrookAbove2320()
        {
            var langsam = new StrömungsGeschwindigkeit(0.05);
            // Re = d·v/ν with d = 0.02 m, v = 0.05 m/s and ν = 1.78e-6 / (1 + 0.0337·10 +
            // 0.000221·10²) ≈ 1.31e-6 m²/s at 10 °C, so Re ≈ 764, laminar, and λ = 64/Re ≈ 0.084.
            double reynolds = 0.02 * 0.05 / (1.78e-6 / (1 + 0.337 + 0.0221));
            Assert.Equal(64 / reynolds, HydraulicCalculator.GetLambdaRohr(Dn20, langsam, 0.0015, Kalt), 6);
            Assert.Equal(64 / reynolds, Rohr.GetLambda(Dn20, langsam, Länge.Zero, Kalt).Value, 6);

            var schnell = new StrömungsGeschwindigkeit(1.5);
            double glatt = HydraulicCalculator.GetLambdaRohr(Dn20, schnell, 0.0015, Kalt);
            Assert.InRange(glatt, 0.024, 0.026);
            Assert.True(HydraulicCalculator.GetLambdaRohr(Dn20, schnell, 0.1, Kalt) > glatt * 1.3);
        }

        [Fact]
        public void PressureLossFromReferencePointZetaAndKv()
        {
            // A reference loss scaled by the squared flow ratio: 100·(2/1)² = 400; then ζ·ρ·v²/2 =
            // 4·1000·1²/2 = 2000; and 1 l/s = 3.6 m³/h, so (3.6/3.6)² = 1 bar.
            Assert.Equal(400.0, HydraulicCalculator.BerechneDruckverlust(Volumenstrom.FromLtrProSek(2), Volumenstrom.FromLtrProSek(1), new Druck(100)).Value, 6);
            Assert.Equal(2000.0, HydraulicCalculator.BerechneDruckverlust(new Zeta(4), new StrömungsGeschwindigkeit(1), new Dichte(1000)).Value, 6);
            Assert.Equal(1.0, HydraulicCalculator.BerechneDruckverlust(new KvWert(3.6), Volumenstrom.FromLtrProSek(1)).InBar, 9);
        }
    }
}
