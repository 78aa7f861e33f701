// Stand-in for Teigha.Geometry.Plane (ODA Teigha .NET, not served by any registry): the CAD parts only name it as a
// return type (the building model's floor plane), so it has no members yet.
namespace Teigha.Geometry
{
    /// <summary>
    /// An unbounded plane in space.
    /// </summary>
    public class Plane
    {
    }
}
