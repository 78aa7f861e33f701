using System;

namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Meldet eine <see cref="CadEntity"/>-Klasse unter ihrer Klassen-Id an, mit ihrem Namen und ihrem Standardlayer.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class CadEntityRegistrationAttribute : Attribute
    {
        public CadEntityRegistrationAttribute(string entityClassId, string localizedName)
            : this(entityClassId, localizedName, null)
        {
        }

        public CadEntityRegistrationAttribute(string entityClassId, string localizedName, string defaultLayer)
        {
            EntityClassId = entityClassId;
            LocalizedName = localizedName;
            DefaultLayer = defaultLayer;
        }

        public string EntityClassId { get; private set; }

        public string LocalizedName { get; private set; }

        public string DefaultLayer { get; private set; }

        /// <summary>
        /// Die Anmeldung der Klasse, <c>null</c>, wenn sie keine hat.
        /// </summary>
        public static CadEntityRegistrationAttribute Of(Type entityType)
        {
            return (CadEntityRegistrationAttribute)GetCustomAttribute(entityType, typeof(CadEntityRegistrationAttribute), false);
        }

        #region Members the labelling plug-in calls

        /// <summary>
        /// Der Editor der Objekte der Klasse (ein <see cref="Editors.ICadEntityEditor"/>), <c>null</c>, wenn sie keinen hat.
        /// </summary>
        public Type EditorType { get; set; }

        #endregion
    }
}
