// Stand-in for Teigha.Runtime.Exception (ODA Teigha .NET, not served by any registry): the exception Teigha's
// database calls throw; the CAD parts only catch it. The stand-in carries no ErrorStatus.
namespace Teigha.Runtime
{
    /// <summary>
    /// An error reported by the CAD database.
    /// </summary>
    public class Exception : System.Exception
    {
    }
}
