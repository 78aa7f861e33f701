using System;

namespace ZalroZo.Haustechnik.Rohrnetz.Symbols
{
    /// <summary>
    /// Each constant's string value is the flag key.
    /// </summary>
    public static class SymbolFlags
    {
        /// <summary>
        /// Der Wert dieses Flags gibt an, ob das Symbol in den entsprechenden Layer gezeichnet werden soll oder in den aktuellen
        /// </summary>        
        public const string InsertToCurrentLayer    = "insert_to_current_layer";
        public const string LineBreak               = "linebreak";
        public const string LineRotate              = "linerotate";
        /// <summary>
        /// The key string is "autoconnect"; renaming this constant does not change it, but editing
        /// the string does.
        /// </summary>
        public const string AutomatischAnbinden     = "autoconnect";
        public const string SpecificTrade           = "specifictrade";
    }
}
