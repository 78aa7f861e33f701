using System.Collections.Generic;

namespace Talrovel.SimulationBase
{
    /// <summary>
    /// Meldung der Simulation zu einem Objekt (Fließweg, Symbol, Abzweig, Spülabschnitt).
    /// </summary>
    public class DCSMessage
    {
        private object sender;
        private DCSMsgType type;
        private string text;
        private string helpUrl;

        /// <summary>
        /// Objekt, das die Meldung betrifft.
        /// </summary>
        public object Sender { get { return sender; } }

        public DCSMsgType Type { get { return type; } }

        public string Text { get { return text; } }

        /// <summary>
        /// Hilfeseite zur Meldung (relativ zur Hilfe, z.B. Circulation/Messages/minTemp.htm).
        /// </summary>
        public string HelpUrl { get { return helpUrl; } }

        public DCSMessage(object sender, DCSMsgType type, string text, string helpUrl)
        {
            this.sender = sender;
            this.type = type;
            this.text = text;
            this.helpUrl = helpUrl;
        }

        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>
    /// Liste der Meldungen.
    /// </summary>
    public class DCSMessageList : List<DCSMessage>
    {
        /// <summary>
        /// Gibt an, ob es zum Objekt eine Meldung gibt.
        /// </summary>
        public bool HasMessage(object sender)
        {
            foreach (DCSMessage message in this)
            {
                if (message.Sender == sender)
                    return true;
            }
            return false;
        }
    }
}
