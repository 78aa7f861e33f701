// Stand-in for Autodesk.AutoCAD.DatabaseServices.Handle (AutoCAD .NET API, not served by any registry): the handle of
// an object, unique in its database; written as a hexadecimal number, as AutoCAD writes it.
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// The handle of a database object.
    /// </summary>
    public struct Handle
    {
        public Handle(long value)
        {
            Value = value;
        }

        public long Value { get; private set; }

        public override string ToString()
        {
            return Value.ToString("X");
        }
    }
}
