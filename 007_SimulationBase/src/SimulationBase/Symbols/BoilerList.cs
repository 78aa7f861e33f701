using System.Collections.Generic;
using System.Xml;

namespace Talrovel.SimulationBase.Symbols
{
    public class BoilerList : List<Boiler>
    {
        /// <summary>
        /// Initialisiert die Liste.
        /// </summary>
        public BoilerList() : base()
		{
		}
        /// <summary>
        /// Initialisiert die Liste.
        /// </summary>
        /// <param name="capacity">Größe, die an den Listenkonstruktor weitergegeben wird.</param>
        public BoilerList(int capacity)
            : base(capacity)
        {
        }
        /// <summary>
        /// Initialisiert die Liste.
        /// </summary>
        /// <param name="collection">Werte, die an den Listenkonstruktor weitergegeben werden.</param>
        public BoilerList(IEnumerable<Boiler> collection)
            : base(collection)
        {
        }

        /// <summary>
        /// Legt die Elemente der Liste am übergebenen Knoten an.
        /// </summary>
        /// <param name="parent">Knoten, an dem die Elemente dieser Liste angelegt werden sollen.</param>
        public void WriteXml(XmlNode parent)
        {
            // Boilers are written in list order.
            foreach (Talrovel.SimulationBase.Symbols.Boiler boiler in this)
            {
                boiler.WriteXml(parent);
            }
        }

        /// <summary>
        /// Liest alle Elemente, die sich am übergebenen Knoten befinden.
        /// Bevor die Elemente gelesen werden, wird die Liste mit clear() geleert.
        /// </summary>
        /// <param name="dcsdata">Übergeordnete DCSData-Instanz</param>
        /// <param name="parent">Knoten, von dem die Elemente gelesen werden sollen.</param>
        public void ReadXml(DCSData dcsdata, XmlNode parent)
        {
            // Clearing first means reading twice does not duplicate entries.
            this.Clear();

            foreach (XmlNode pump in parent.SelectNodes("boiler"))
            {
                Boiler boiler = new Boiler(dcsdata, pump);
                // A boiler without sections is dropped without notice, so it will also be missing
                // from the next WriteXml.
                if (boiler.Sections.Count > 0)
                    this.Add(boiler);
            }
        }
    }
}
