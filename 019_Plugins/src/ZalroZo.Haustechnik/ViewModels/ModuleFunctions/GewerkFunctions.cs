using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalroZo.Haustechnik.ViewModels.ModuleFunctions
{
    /// <summary>
    /// Eine Funktion eines Gewerks (z.B. die Rohrnetzberechnung), die die Befehle des Gewerks nutzen.
    /// </summary>
    public interface IGewerkFunction
    {
    }

    /// <summary>
    /// Die Funktionen eines Gewerks.
    /// </summary>
    public interface IGewerkFunctions
    {
        IEnumerable<IGewerkFunction> Functions { get; }
    }

    /// <summary>
    /// Die Funktionen, die ein Gewerk anlegt.
    /// </summary>
    public class GewerkFunctionCollection : IGewerkFunctions
    {
        public GewerkFunctionCollection(params IGewerkFunction[] functions)
        {
            Functions = functions;
        }

        public IEnumerable<IGewerkFunction> Functions { get; private set; }
    }

    /// <summary>
    /// Sucht die Funktionen der Gewerke.
    /// </summary>
    public static class HaustechnikModuleFunctionProvider
    {
        /// <summary>
        /// Die Funktion der Art unter den Funktionen des Gewerks, <c>null</c>, wenn es keine hat.
        /// </summary>
        public static IGewerkFunction GetGewerkFunction(Type functionType, IGewerkFunctions gewerkFunctions)
        {
            return gewerkFunctions == null ? null : gewerkFunctions.Functions.FirstOrDefault(functionType.IsInstanceOfType);
        }
    }
}
