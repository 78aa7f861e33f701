/*
 * Holds one crossing: a point and two handle strings of comma-separated fields, which
 * KreuzungsOptimierungsRegel splits apart.
 */
using Teigha.Geometry;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules
{
    public class IntersectionItem
    {
        public Point3d IntersectionPoint { get; set; }

        public string IntersectionHandle1 { get; set; }

        public string IntersectionHandle2 { get; set; }
    }
}
