/*
 * Describes this AutoCAD provider to the plugin host. The constructor copies each identifying and
 * registration value from ProviderConstants. IsInstalled reports true unconditionally, and
 * CreateAndStartApplication returns a new AutoCadCompatibleApplication that it has already
 * started.
 */
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.Repositories;


namespace ZalroZo.CadApi.AutoCadProvider
{
    public class AutoCadVersion : CadVersion
    {
        public AutoCadVersion()
        {
            PluginName = ProviderConstants.PluginName;
            PluginDescription = ProviderConstants.PluginDescription;
            PluginImage = ProviderConstants.PluginImage;

            DisplayName = ProviderConstants.DisplayName;
            Name = ProviderConstants.Name;
            VersionNr = ProviderConstants.VersionNr;

            RegistryKey = ProviderConstants.RegistryKey;
            AppProgID = ProviderConstants.AppProgID;
            ArxFile = ProviderConstants.ArxFile;
            ImageName = ProviderConstants.ImageName;
            RegistryPath = ProviderConstants.RegistryPath;

        }

        public override bool IsInstalled()
        {
            return true;
        }


        public override ICadApplication CreateAndStartApplication()
        {
            var application = new AutoCadCompatibleApplication();
            // Start runs before the return, so the caller always receives an application that has
            // been started.
            application.Start();
            return application;
        }
    }
}
