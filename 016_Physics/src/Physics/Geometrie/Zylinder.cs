/*
 * Computes a cylinder's volume from diameter and height, and the height back from diameter and
 * volume; a zero diameter makes the height infinite or NaN.
 */
using System;
using Talrovel.DomainTypes;

namespace Talrovel.Physics.Geometrie
{
    public static class Zylinder
    {
        public static Volumen BerechneVolumen(Durchmesser durchmesser, Länge höhe)
        {
            return new Volumen(0.78539816339744828 * Math.Pow(durchmesser.Value, 2) * höhe.Value);
        }

        public static Länge BerechneHöhe(Durchmesser durchmesser, Volumen volumen)
        {
            return new Länge(volumen.Value * 4 / (Math.PI * Math.Pow(durchmesser.Value, 2)));
        }
    }
}
