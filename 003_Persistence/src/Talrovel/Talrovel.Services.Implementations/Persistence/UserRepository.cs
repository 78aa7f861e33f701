using Talrovel.Services.Persistence;

namespace Talrovel.Services.Persistence
{
using System;


  /// <summary>
  /// Represents a user repository implementation.
  /// </summary>
  internal class UserRepository : ObjectRepository, IUserRepository
  {
    #region Constructors & Destructors

    /// <summary>
    /// Initialize an instance of <see cref="UserRepository"/>.
    /// </summary>
    public UserRepository(String fileName)
      : base(fileName)
    {

    }
    #endregion
  }
}
