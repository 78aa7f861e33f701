namespace ZalroZo.Engine.Services.Licensing
{
    /// <summary>
    /// Informiert über die Lizenz des Studios.
    /// </summary>
    public interface ILicenseService
    {
    }
}
