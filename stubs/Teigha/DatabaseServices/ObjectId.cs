// Stand-in for Teigha.DatabaseServices.ObjectId (ODA Teigha .NET, not served by any registry): the id of an object of
// a drawing database; the stand-in keeps the handle it was made for.
namespace Teigha.DatabaseServices
{
    /// <summary>
    /// The id of an object of a drawing database.
    /// </summary>
    public struct ObjectId
    {
        public ObjectId(string handle)
        {
            Handle = handle;
        }

        /// <summary>
        /// The handle of the object (as text).
        /// </summary>
        public string Handle { get; }
    }
}
