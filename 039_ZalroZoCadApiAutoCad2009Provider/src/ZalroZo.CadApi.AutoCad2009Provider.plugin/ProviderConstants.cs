/*
 * Holds the identification and registration values that the AutoCadVersion constructor copies.
 * They are public static fields rather than constants, so other code can reassign them before a
 * version object is created.
 */
namespace ZalroZo.CadApi.AutoCadProvider
{
    public static class ProviderConstants
    {
        public static string PluginName = "ZalroZo.CadApi.AutoCad.Plugin";
        public static string PluginDescription = "AutoCad 2008 - 2017";
        public static string PluginImage = "ZalroZo.CadApi.AutoCad2009Provider.plugin.GUI.autocad.png";

        public static string DisplayName = "ZalroZo.CadApi.AutoCad";
        public static string Name = "ZalroZo.CadApi.AutoCad";
        public static double VersionNr = 17.2;

        public static string RegistryKey = "rxvt";
        public static string AppProgID = "WelvaRel.ArxReactors64.16";

        public static string ArxFile = "MiriTix.arx";

        public static string ImageName = "ZalroZo.CadApi.AutoCad2009Provider.plugin.GUI.autocad.png";

        public static string RegistryPath = "Software\\Classes\\";

        public enum OsType { x86, x64, Both };
        /// <summary>
        /// Set to x86 here; the enum also offers x64 and Both.
        /// </summary>
        public static OsType RunOnOs = OsType.x86;



    }
}
