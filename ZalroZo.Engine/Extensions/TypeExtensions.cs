using System.Linq;
using System.Reflection;
using ZalroZo.Engine.CommandModel;

namespace ZalroZo.Engine.Extensions.System.Type
{
    /// <summary>
    /// Erweiterungen für Typen und Assemblies.
    /// </summary>
    public static class TypeExtensions
    {
        /// <summary>
        /// Gibt an, ob der Typ den angegebenen Typ implementiert oder von ihm erbt.
        /// </summary>
        public static bool IsImplementorOf(this global::System.Type type, global::System.Type baseType)
        {
            return baseType.IsAssignableFrom(type);
        }

        public static bool HaveCustomAttributes(this global::System.Type type, global::System.Type attributeType, bool inherit)
        {
            return type.GetCustomAttributes(attributeType, inherit).Length > 0;
        }

        /// <summary>
        /// Gibt das erste Attribut des Typs zurück; eine Befehlsanmeldung erfährt dabei ihre Befehlsklasse.
        /// </summary>
        public static T GetCustomAttributeExt<T>(this global::System.Type type, bool inherit) where T : global::System.Attribute
        {
            T attribute = type.GetCustomAttributes(typeof(T), inherit).Cast<T>().FirstOrDefault();
            var registration = attribute as CommandRegistrationAttribute;
            if (registration != null)
            {
                registration.CommandType = type;
            }
            return attribute;
        }

        /// <summary>
        /// Der einfache Name der Assembly (ohne Version, Kultur und Schlüssel).
        /// </summary>
        public static string ShortName(this Assembly assembly)
        {
            return assembly.GetName().Name;
        }
    }
}
