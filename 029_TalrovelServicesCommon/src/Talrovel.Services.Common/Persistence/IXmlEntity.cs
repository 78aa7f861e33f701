namespace Talrovel.Services.Persistence
{
    /// <summary>
    /// Data of another program that is stored per object (its handle) in the XML store of a repository.
    /// </summary>
    public interface IXmlEntity
    {
        /// <summary>
        /// The handle of the object the data belong to.
        /// </summary>
        string Handle { get; }
    }
}
