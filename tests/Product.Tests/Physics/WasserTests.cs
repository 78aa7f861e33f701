/*
 * Checks water's properties at 20 °C against fixed values, and checks that conductivity passes
 * exactly through its table points with a curve between them.
 */
using Talrovel.DomainTypes;
using Talrovel.Physics.Stoffwerte;
using Xunit;

namespace Product.Tests.Physics
{
    public class WasserTests
    {
        [Fact]
        public void WaterPropertiesAtATemperature()
        {
            var t20 = new Temperatur(20);
            Assert.Equal(997.83, Wasser.GetDichte(t20).Value, 2);
            Assert.Equal(1000.0, Wasser.GetDichte(new Temperatur(2)).Value, 9);
            Assert.Equal(1.0006e-3, Wasser.GetDynamischeViskosität(t20).Value, 7);
            Assert.Equal(1.0100e-6, Wasser.GetKinematischeViskosität(t20).Value, 10);
            Assert.Equal(0.604, Wasser.GetWärmeleitfähigkeit(t20).Value, 9);
            Assert.Equal(6.93, Wasser.GetPrandtlZahl(t20), 2);
        }

        [Fact]
        public void ConductivityFollowsASmoothCurveThroughTheTablePoints()
        {
            // Conductivities at 0, 20, 40, 60, 80 and 100 °C, the temperatures the loop below
            // feeds as 20·i.
            double[] table = { 0.569, 0.604, 0.632, 0.654, 0.67, 0.681 };
            for (int i = 0; i < table.Length; i++)
            {
                Assert.Equal(table[i], Wasser.GetWärmeleitfähigkeit(new Temperatur(20 * i)).Value, 9);
            }

            double at50 = Wasser.GetWärmeleitfähigkeit(new Temperatur(50)).Value;
            Assert.InRange(at50, 0.643, 0.644);
            // Between 0.569 and 0.604 a straight line gives 0.5865 at 10 °C; the range above that
            // value expects a curve, not linear interpolation.
            Assert.InRange(Wasser.GetWärmeleitfähigkeit(new Temperatur(10)).Value, 0.587, 0.588);
        }
    }
}
