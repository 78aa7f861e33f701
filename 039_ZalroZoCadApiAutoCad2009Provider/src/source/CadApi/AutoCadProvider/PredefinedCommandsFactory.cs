using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ZalroZo.CadApi.AutoCadProvider
{
    /// <summary>
    /// The standard commands of the CAD API (<see cref="CadDocumentCommands"/>), by name.
    /// </summary>
    internal static class PredefinedCommandsFactory
    {
        public static IEnumerable<string> PredefinedCommands
        {
            get
            {
                return typeof(CadDocumentCommands).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .Select(method => method.Name);
            }
        }
    }
}
