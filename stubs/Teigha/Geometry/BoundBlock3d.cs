// Stand-in for Teigha.Geometry.BoundBlock3d (ODA Teigha .NET, not served by any registry): the CAD parts only name it
// as a return type (the building model's bounding block of all floors), so it has no members yet.
namespace Teigha.Geometry
{
    /// <summary>
    /// A bounding block in space.
    /// </summary>
    public class BoundBlock3d
    {
    }
}
