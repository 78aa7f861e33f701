using System;

namespace ZalroZo.Engine.Services.Configuration
{
    /// <summary>
    /// Kennzeichnet eine Einstellung, die der Benutzer im Konfigurationseditor bearbeiten darf.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class UserEditableConfigurationPropertyAttribute : Attribute
    {
    }
}
