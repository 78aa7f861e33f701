// Stand-in for Talrovel.Interface.DPNI.IDenDPNI (the Talrovel calculation program is not in this repository): an
// object of the program's pipe-network interface (DPNI) with its data items from the "Dens" database.
namespace Talrovel.Interface.DPNI
{
    /// <summary>
    /// A DPNI object: its handle and its data items.
    /// </summary>
    public interface IDenDPNI
    {
        /// <summary>
        /// The object's data items.
        /// </summary>
        DenItemCollection Items { get; }

        /// <summary>
        /// The object's handle.
        /// </summary>
        string Handle { get; }
    }
}
