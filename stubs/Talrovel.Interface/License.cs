// Stand-in for Talrovel.Interface.License (the Talrovel calculation program is not in this repository): the licence
// of a Talrovel module. The stand-in knows no licences and grants nothing.
namespace Talrovel.Interface
{
    /// <summary>
    /// Licence of a module of the Talrovel calculation program; the stand-in holds no licence data.
    /// </summary>
    public class License
    {
    }
}
