using Talrovel.Services.Persistence;

namespace Talrovel.Services.Persistence
{
  using System;

 

  /// <summary>
  /// Represents an application repository implementation.
  /// </summary>
  internal class ApplicationRepository : ObjectRepository, IApplicationRepository
  {
    #region Constructors & Destructors
    /// <summary>
    /// Initialize an instance of <see cref="ApplicationRepository"/>.
    /// </summary>
    public ApplicationRepository(String fileName) : base(fileName)
    {

    }
    #endregion

  }
}
