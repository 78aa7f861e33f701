namespace Talrovel.Services.Persistence
{
    /// <summary>
    /// Settings shared with the other programs of the product, by section and key.
    /// </summary>
    public interface ISharedConfiguration
    {
        /// <summary>
        /// The value of the key in the section, the default value when it is not set.
        /// </summary>
        string ReadString(string section, string key, string defaultValue);
    }
}
