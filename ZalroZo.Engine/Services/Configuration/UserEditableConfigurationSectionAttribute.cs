using System;

namespace ZalroZo.Engine.Services.Configuration
{
    /// <summary>
    /// Kennzeichnet einen Konfigurationsabschnitt, den der Benutzer im Konfigurationseditor bearbeiten darf.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class UserEditableConfigurationSectionAttribute : Attribute
    {
        /// <param name="displayName">Der Name des Abschnitts im Konfigurationseditor.</param>
        public UserEditableConfigurationSectionAttribute(string displayName)
        {
            DisplayName = displayName;
        }

        public string DisplayName { get; private set; }
    }
}
