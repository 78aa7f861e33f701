// Stand-in for Teigha.DatabaseServices.DBObject (ODA Teigha .NET, not served by any registry): the base of the
// database objects; the CAD parts only go through a block reference's attributes as DBObjects.
namespace Teigha.DatabaseServices
{
    /// <summary>
    /// An object of a drawing database.
    /// </summary>
    public class DBObject
    {
    }
}
