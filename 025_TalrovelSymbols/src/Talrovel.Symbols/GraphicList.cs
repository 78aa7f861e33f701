using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;

namespace Talrovel.Symbols
{
    /// <summary>
    /// Graphics of one symbol in load order. IDs are not checked for uniqueness.
    /// </summary>
    [ComVisible(false)]
    public class GraphicList : List<Graphic>
    {
        /// <summary>
        /// Sucht ein Graphic Objekt anhand der ID Property
        /// </summary>
        /// 
        /// <param name="id">Die gewünschte ID</param>
        /// 
        /// <returns>Bei Erfolg ein Graphic Objekt, sonst null</returns>
        public Graphic FindGraphic(string id)
        {
            foreach (Graphic g in this)
            {
                // Case-sensitive comparison. With duplicate IDs, the first loaded graphic wins.
                if (g.ID == id)
                {
                    return g;
                }
            }

            return null;
        }
        /// <summary>
        /// Füllt die Liste mit Graphic Objekten anhand eines XmlNode Objekts.
        /// </summary>
        /// 
        /// <param name="node">Der Xml Node</param>
        public void Load(XmlNode node)
        {
            // Only direct "graphic" children are read, and node must not be null.
            foreach (XmlNode git in node.SelectNodes("graphic"))
            {
                this.Add(Graphic.FromXml(git));
            }
        }
    }
}
