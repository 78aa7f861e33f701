namespace Talrovel.Services.Persistence
{
    /// <summary>
    /// Repository for the objects and settings of the application, shared by all users.
    /// </summary>
    public interface IApplicationRepository : IObjectRepository
    {
    }
}
