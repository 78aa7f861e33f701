using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ZalroZo.Engine.Services.MessageLogger
{
    /// <summary>
    /// Eine Meldung zu Objekten (über ihre Ids), deren Inhalt als XML vorliegt.
    /// </summary>
    public class XmlMessage : Message
    {
        public XmlMessage(IEnumerable<object> objectIds, XElement xml)
        {
            ObjectIds = objectIds.ToList();
            Xml = xml;
            Source = xml.Name.LocalName;
            Text = xml.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Die Ids der Objekte, zu denen die Meldung gehört.
        /// </summary>
        public IList<object> ObjectIds { get; private set; }

        /// <summary>
        /// Der Inhalt der Meldung.
        /// </summary>
        public XElement Xml { get; private set; }
    }
}
