// Stand-in for VectorDraw Professional (not served by any registry): namespaces the callers import without using
// any of their members (VectorDraw.Render, .ConvertToDwg, .PrimeObjects, .Vector, .vdLayeredLinetypeManager).
// Each holds one empty type so that the namespace exists. The stand-in cannot read or write DWG/DXF.
namespace VectorDraw.Render
{
    /// <summary>
    /// VectorDraw's renderer; the stand-in draws nothing.
    /// </summary>
    public class vdRender
    {
    }
}

namespace VectorDraw.Professional.ConvertToDwg
{
    /// <summary>
    /// VectorDraw's DWG converter; the stand-in writes no DWG (see vdDocument.SaveAs).
    /// </summary>
    public class vdConvertToDwg
    {
    }
}

namespace VectorDraw.Professional.PrimeObjects
{
    /// <summary>
    /// Marks VectorDraw's namespace of prime objects, which the callers import but do not use.
    /// </summary>
    public class vdPrimeObjects
    {
    }
}

namespace VectorDraw.Professional.Vector
{
    /// <summary>
    /// Marks VectorDraw's namespace of vector controls, which the callers import but do not use.
    /// </summary>
    public class vdVector
    {
    }
}

namespace VectorDraw.Professional.vdLayeredLinetypeManager
{
    /// <summary>
    /// VectorDraw's layer manager, named by an alias of the drawing exporter but not used.
    /// </summary>
    public class LayerManager
    {
    }
}
