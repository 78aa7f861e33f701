/*
 * Declares a valve contract returning a KeyValueList for a given adjustment value.
 */
namespace DCSInterfaces
{
    public interface IValve
    {
        /// <summary>
        /// The returned points can be interpolated linearly by GetValue and GetKey.
        /// </summary>
        KeyValueList GetCharacteristicLine(double adjustment);
    }
}
