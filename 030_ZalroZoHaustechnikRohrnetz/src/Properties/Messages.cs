/*
 * Reads the message texts of the pipe network plugin from one embedded resource set; a single
 * static ResourceManager serves these properties and also the cursor texts and object lookups of
 * other classes.
 */
using System.Resources;

namespace ZalroZo.Haustechnik.Rohrnetz
{
    /// <summary>
    /// Die Meldungstexte des Rohrnetz-Plugins (Properties/Messages.resx).
    /// </summary>
    internal static class Messages
    {
        /// <summary>
        /// The base name must match the embedded resources of this assembly, otherwise every lookup
        /// throws MissingManifestResourceException.
        /// </summary>
        private static readonly ResourceManager _resourceManager = new ResourceManager("ZalroZo.Haustechnik.Rohrnetz.Properties.Messages", typeof(Messages).Assembly);

        public static ResourceManager ResourceManager
        {
            get { return _resourceManager; }
        }

        public static string Rohrnetz_FindRohrnetzEntitiesWithoutConnectionsValidationRule
        {
            get { return _resourceManager.GetString("Rohrnetz_FindRohrnetzEntitiesWithoutConnectionsValidationRule"); }
        }

        public static string Rohrnetz_FindRohrnetzEntitiesWithoutConnectionsValidationRuleMessage
        {
            get { return _resourceManager.GetString("Rohrnetz_FindRohrnetzEntitiesWithoutConnectionsValidationRuleMessage"); }
        }
    }
}
