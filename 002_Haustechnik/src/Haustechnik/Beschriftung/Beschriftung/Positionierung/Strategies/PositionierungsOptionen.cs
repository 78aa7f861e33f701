namespace ZalroZo.Haustechnik.Beschriftung.Positionierung.Strategies
{
    using System.Collections.Generic;
    using Teigha.Geometry;

    /// <summary>
    /// Die Vorgaben, mit denen eine Positionierungsstrategie die Lage einer Beschriftung sucht: die Negativbereiche,
    /// die sie meiden soll (die Aufhängepunkte der anderen Beschriftungen).
    /// </summary>
    internal class PositionierungsOptionen
    {
        /// <summary>
        /// Get-only and starts empty: callers add to this list rather than replace it.
        /// </summary>
        public List<Point3d> Negativbereiche { get; } = new List<Point3d>();
    }
}
