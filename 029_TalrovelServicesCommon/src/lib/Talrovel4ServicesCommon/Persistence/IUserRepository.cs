namespace Talrovel.Services.Persistence
{
    /// <summary>
    /// Repository for the objects and settings of the current user.
    /// </summary>
    public interface IUserRepository : IObjectRepository
    {
    }
}
