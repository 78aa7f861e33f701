using System.Collections.Generic;

namespace Talrovel.Services.Persistence
{
    /// <summary>
    /// Repository for the objects and settings of the current user.
    /// </summary>
    public interface IUserRepository : IObjectRepository
    {
        /// <summary>
        /// The XML entities of type <typeparamref name="T"/> stored for the module under the handle of their object.
        /// </summary>
        IEnumerable<T> LoadEntitiesOfXml<T>(int moduleId, string handle);

        /// <summary>
        /// Removes the XML entities of the type of <paramref name="entity"/> stored for the module under its handle.
        /// </summary>
        void DeleteEntitiesOfXml<T>(int moduleId, T entity) where T : IXmlEntity;

        /// <summary>
        /// The settings shared with the other programs of the product.
        /// </summary>
        ISharedConfiguration SharedConfiguration { get; }
    }
}
