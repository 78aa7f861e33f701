// Stand-in for Teigha.Colors.ColorMethod (ODA Teigha .NET, not served by any registry): the member the CAD parts use,
// with Teigha's value.
namespace Teigha.Colors
{
    /// <summary>
    /// How a colour is given.
    /// </summary>
    public enum ColorMethod
    {
        ByColor = 194,
    }
}
