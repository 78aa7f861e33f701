using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace ZalroZo.Engine.CommandModel
{
    /// <summary>
    /// Die Optionen der Befehle, die Rohrleitungen zeichnen (Winkelraster, Höhe, Richtung ...), die der Benutzer an der
    /// Befehlszeile setzt.
    /// </summary>
    [DataContract]
    public class CommandOptionsPipeCreation
    {
        /// <summary>
        /// Not a DataMember, so it is not serialized; deserialization skips the field initializer
        /// and leaves it null, which GetOption handles.
        /// </summary>
        private List<CommandOption> _options = new List<CommandOption>();

        /// <summary>
        /// Wie die Winkel der Leitungen gesetzt werden.
        /// </summary>
        public enum ReferenzWinkelsetzungsOptions
        {
            Gradsatz,
        }

        /// <summary>
        /// Das Winkelraster in Grad.
        /// </summary>
        [DataMember]
        public double StrokeAngle { get; set; }

        [DataMember]
        public string ReferenzWinkelsetzung { get; set; }

        [DataMember]
        public bool Horizontal { get; set; }

        [DataMember]
        public bool Vertikal { get; set; }

        [DataMember]
        public bool Absolutansatz { get; set; }

        [DataMember]
        public bool Fixpunkt { get; set; }

        [DataMember]
        public bool Geschlossen { get; set; }

        [DataMember]
        public string Rort { get; set; }

        [DataMember]
        public double Richtung { get; set; }

        [DataMember]
        public double Höhe { get; set; }

        /// <summary>
        /// Die Hinweiszeilen, die die Befehlszeile während des Befehls zeigt.
        /// </summary>
        public List<string> CommandModeMessageLines { get; set; }

        /// <summary>
        /// Die Option mit dem Namen; sie wird angelegt, wenn es sie noch nicht gibt.
        /// </summary>
        public CommandOption GetOption(string name)
        {
            if (_options == null)
            {
                _options = new List<CommandOption>();
            }
            // Names match case-sensitively and the first match wins; through this method each name
            // gets exactly one option.
            CommandOption option = _options.FirstOrDefault(o => o.Name == name);
            if (option == null)
            {
                // A new option has no prompt; callers set InquirePrompt themselves.
                option = new CommandOption(name);
                _options.Add(option);
            }
            return option;
        }
    }

    /// <summary>
    /// Eine Option an der Befehlszeile: ihr Name und die Aufforderung, mit der ihr Wert abgefragt wird.
    /// </summary>
    public class CommandOption
    {
        public CommandOption(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public string InquirePrompt { get; set; }
    }
}
