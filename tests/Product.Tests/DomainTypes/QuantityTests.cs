/*
 * Tests the quantity types that carry units. Factory methods and In... properties convert between
 * units, operators combine quantities into other types, and equality, ordering and hashing treat
 * values within each type's own tolerance as equal.
 */
using System;
using System.Collections.Generic;
using Talrovel.DomainTypes;
using Xunit;

namespace Product.Tests.DomainTypes
{
    public class QuantityTests
    {
        [Fact]
        public void QuantitiesConvertBetweenUnitsAndCombineByTheirOperators()
        {
            // 3.6 m³/h is 3600 l over 3600 s: 1 l/s, or 60 l/min.
            Volumenstrom volumenstrom = Volumenstrom.FromM3ProH(3.6);
            Assert.Equal(1.0, volumenstrom.InLtrProSek, 9);
            Assert.Equal(60.0, volumenstrom.InLtrProMin, 9);

            Dichte dichte = Dichte.FromKgProLtr(0.998);
            // Value is in kg/m³: 0.998 kg/l × 1000 = 998.
            Assert.Equal(998.0, dichte.Value, 9);
            Assert.Equal(0.998, dichte.InKgProLtr, 9);

            Massenstrom massenstrom = volumenstrom * dichte;
            // 0.001 m³/s × 998 kg/m³ = 0.998 kg/s; dividing by the density gives the flow back.
            Assert.Equal(0.998, massenstrom.Value, 9);
            Assert.Equal(volumenstrom, massenstrom / dichte);

            // Conduction 0.001 m / 0.5 = 0.002, plus the surface term 1 / 1000 = 0.001, gives
            // 0.003.
            Wärmeübertragungswiderstand widerstand = Länge.FromMilliMeter(1) / new Wärmeleitfähigkeit(0.5)
                                                      + 1.0 / new Wärmeübertragungskoeffizient(1000);
            Assert.Equal(0.003, widerstand.Value, 9);

            TemperaturDifferenz spreizung = new Temperatur(70) - new Temperatur(50);
            // The difference of two temperatures is a TemperaturDifferenz; half of 20 added to 50
            // gives 60.
            Assert.Equal(new Temperatur(60), new Temperatur(50) + spreizung / 2);
            Assert.Equal(1000.0, (Druck.FromBar(1) - Druck.FromHPa(0)).InHPa, 9);
            Assert.Equal(2.5, (Leistung.FromKW(2) + new Leistung(500)).InKW, 9);
        }

        [Fact]
        public void EqualityAndOrderHonourEachTypesTolerance()
        {
            // 0.05 apart is within Temperatur's tolerance, so neither == nor > tells the two
            // apart, while 0.2 apart does.
            Assert.True(new Temperatur(20) == new Temperatur(20.05));
            Assert.False(new Temperatur(20.05) > new Temperatur(20));
            Assert.True(new Temperatur(20.2) > new Temperatur(20));
            // For Druck, 0.9 apart compares as 0 and 1.5 apart as -1.
            Assert.Equal(0, new Druck(100).CompareTo(new Druck(100.9)));
            Assert.Equal(-1, new Druck(100).CompareTo(new Druck(101.5)));
            Assert.True(Volumenstrom.FromLtrProMin(10) <= Volumenstrom.FromLtrProMin(10.005));

            var temperatur = new Temperatur(0);
            // Values below absolute zero are rejected by the setter.
            Assert.Throws<ArgumentOutOfRangeException>(() => temperatur.Value = -274);
        }

        [Fact]
        public void ValuesEqualWithinTheToleranceAreOneKey()
        {
            // A HashSet keeps one element only if equal values also share a hash code, so hashing
            // must follow the same tolerance.
            Assert.Single(new HashSet<Temperatur> { new Temperatur(20), new Temperatur(20.05) });
            Assert.Single(new HashSet<Masse> { new Masse(1), new Masse(1.0005) });
            Assert.Single(new HashSet<Druck> { new Druck(100), new Druck(100.9) });
            Assert.Single(new HashSet<Volumenstrom> { Volumenstrom.FromLtrProMin(10), Volumenstrom.FromLtrProMin(10.005) });

            // water at 20 °C and at 90 °C (m²/s) are told apart
            Assert.NotEqual(new KinematischeViskosität(1.0e-6), new KinematischeViskosität(0.33e-6));
            Assert.True(new KinematischeViskosität(1.0e-6) > new KinematischeViskosität(0.33e-6));
        }
    }
}
