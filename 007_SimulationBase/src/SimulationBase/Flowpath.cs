using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;
using Talrovel.SimulationBase.Properties;
using Talrovel.SimulationBase.Symbols;

namespace Talrovel.SimulationBase
{
    /// <summary>
    /// Fließweg: Folge von Teilstrecken vom Speicher (bzw. Hausanschluss) bis zurück zur Pumpe (bzw. zum Auslass).
    /// In der Zirkulation wird sein Volumenstrom so abgeglichen, dass der Pumpendruck den Druckverlust deckt;
    /// in der Zwangsdurchströmung so, dass der verfügbare Druck den Druck am Auslass deckt.
    /// </summary>
    public class Flowpath : IComparable
    {
        #region Fields

        private readonly DCSData data;
        private readonly Boiler boiler;
        private readonly ForceFlowBase forceFlowBase;
        private string id = string.Empty;
        private readonly SectionList sections = new SectionList();
        private double vs_lh;
        private double vsSoll;
        private bool isBypass;

        #endregion

        #region Constructor

        /// <summary>
        /// Liest den Fließweg; seine Teilstrecken werden in der Liste des Speichers bzw. der Zwangsdurchströmung gesucht.
        /// </summary>
        public Flowpath(DCSData data, Boiler boiler, ForceFlowBase forceFlowBase, XmlNode node, SectionList slist)
        {
            this.data = data;
            this.boiler = boiler;
            this.forceFlowBase = forceFlowBase;
            CultureInfo en = new CultureInfo("en-US");

            id = node.Attributes["id"].Value;
            if (node.Attributes["vssoll"] != null)
                vsSoll = double.Parse(node.Attributes["vssoll"].Value, en);
            if (node.Attributes["bypass"] != null)
                isBypass = string.Compare(node.Attributes["bypass"].Value, "true", true) == 0;

            foreach (XmlNode sectionNode in node.SelectNodes("sectionlist/section"))
            {
                Section section = slist.GetSection(sectionNode.Attributes["id"].Value);
                if (section != null)
                    sections.Add(section);
            }
        }

        #endregion

        #region Properties

        public string ID { get { return id; } }

        public SectionList Sections { get { return sections; } }

        public DCSData Data { get { return data; } }

        /// <summary>
        /// Speicher der Zirkulation (null in der Zwangsdurchströmung).
        /// </summary>
        public Boiler Boiler { get { return boiler; } }

        /// <summary>
        /// Pumpe auf dem Fließweg (null in der Zwangsdurchströmung).
        /// </summary>
        public Pump Pump
        {
            get
            {
                foreach (Section section in sections)
                {
                    if (section.Pump != null)
                        return section.Pump;
                }
                return null;
            }
        }

        /// <summary>
        /// Fließweg ist ein Bypass (Angabe der Projektdatei).
        /// </summary>
        public bool IsBypass { get { return isBypass; } }

        /// <summary>
        /// Volumenstrom in l/h.
        /// </summary>
        public double Vs_lh
        {
            get { return vs_lh; }
            set { vs_lh = value; }
        }

        /// <summary>
        /// Volumenstrom in l/s.
        /// </summary>
        public double Vs_ls
        {
            get { return vs_lh / 3600.0; }
            set { vs_lh = value * 3600.0; }
        }

        /// <summary>
        /// Abgeglichener Volumenstrom in l/h (Ergebnis der letzten Simulation, Startwert der nächsten).
        /// </summary>
        public double VsSoll
        {
            get { return vsSoll; }
            set { vsSoll = value; }
        }

        /// <summary>
        /// Förderdruck der Pumpe in hPa.
        /// </summary>
        public double PPump { get { return Pump != null ? Pump.P : 0; } }

        /// <summary>
        /// Druckverlust des Fließwegs in hPa.
        /// </summary>
        public double DeltaP
        {
            get { return sections.Sum(section => section.DeltaP); }
        }

        /// <summary>
        /// Öffnungsdruck der Armaturen in hPa.
        /// </summary>
        public double pOpen
        {
            get { return sections.Sum(section => section.pOpen); }
        }

        /// <summary>
        /// Druckverlust der Apparate, Armaturen und Abzweige in hPa.
        /// </summary>
        public double pApp
        {
            get { return sections.Sum(section => section.pApp); }
        }

        /// <summary>
        /// Druckverlust der statischen Ventile in hPa.
        /// </summary>
        public double pValve
        {
            get { return sections.Sum(section => section.pValve); }
        }

        /// <summary>
        /// Druckverlust der thermischen Ventile in hPa.
        /// </summary>
        public double pThermValve
        {
            get { return sections.Sum(section => section.pThermValve); }
        }

        /// <summary>
        /// Druckverlust aus Rohrreibung und Einzelwiderständen in hPa.
        /// </summary>
        public double LxRZ
        {
            get { return sections.Sum(section => section.RxLZ); }
        }

        /// <summary>
        /// Länge in m.
        /// </summary>
        public double Length
        {
            get { return sections.Sum(section => section.Length); }
        }

        /// <summary>
        /// Am Auslass verfügbarer Druck in hPa: Mindestversorgungsdruck abzüglich Druckverlust des Fließwegs.
        /// </summary>
        public double dpverf
        {
            get { return forceFlowBase != null ? forceFlowBase.PminV - DeltaP : 0; }
        }

        /// <summary>
        /// Abzweige (Zwangsdurchströmung) auf dem Fließweg.
        /// </summary>
        public FlowSplitterList ForceFlowBranches
        {
            get
            {
                FlowSplitterList list = new FlowSplitterList();
                foreach (Section section in sections)
                    list.AddRange(section.ForceFlowBranches);
                return list;
            }
        }

        /// <summary>
        /// Temperaturverlauf als Bild.
        /// </summary>
        public Image ThermLine
        {
            get { return new DCSFlpPictureCreator(this).CreateThermLineBitmap(new Size(450, 300)); }
        }

        /// <summary>
        /// Druckverlauf als Bild.
        /// </summary>
        public Image PressureLine
        {
            get { return new DCSFlpPictureCreator(this).CreatePressureLineBitmap(new Size(450, 300)); }
        }

        /// <summary>
        /// Temperaturverlauf der Inliner als Bild.
        /// </summary>
        public Image InlinerLine
        {
            get { return new DCSInlinerPictureCreator(this).CreateInlinerBitmap(new Size(450, 300)); }
        }

        #endregion

        #region Calculation

        /// <summary>
        /// Druck, den der Auslass (Spülarmatur) beim aktuellen Volumenstrom braucht, in hPa.
        /// </summary>
        public double CalcOutletPressure()
        {
            if (sections.Count == 0)
                return 0;
            Section last = sections[sections.Count - 1];
            if (last.FlushingValves.Count > 0)
                return last.FlushingValves[0].GetP(Vs_ls * 3.6) * 1000.0;
            return 0;
        }

        /// <summary>
        /// Zum Spülen des Fließwegs nötiges Volumen in l.
        /// </summary>
        /// <param name="completely">true: der ganze Fließweg; false: ab der ersten noch nicht gespülten Teilstrecke.</param>
        /// <param name="withForceFlowBranches">true: einschließlich der Abzweige an den Teilstrecken.</param>
        public double GetFlushingVolume(bool completely, bool withForceFlowBranches)
        {
            double volume = 0;
            bool flushing = completely;
            foreach (Section section in sections)
            {
                if (!section.Mark)
                    flushing = true;
                if (flushing)
                    volume += withForceFlowBranches ? section.RequiredFlushingVolume : section.GetCapacity();
            }
            return volume;
        }

        /// <summary>
        /// Markiert die Teilstrecken als gespült.
        /// </summary>
        public void SetSectionMarker()
        {
            foreach (Section section in sections)
                section.Mark = true;
        }

        /// <summary>
        /// Meldungen der Teilstrecken zu diesem Fließweg.
        /// </summary>
        public DCSMessageList GetMessages()
        {
            DCSMessageList list = new DCSMessageList();
            foreach (Section section in sections)
                list.AddRange(section.GetMessages(this));
            return list;
        }

        /// <summary>
        /// Thermische und statische Ventile auf dem Fließweg.
        /// </summary>
        public BaseValve[] GetValves()
        {
            List<BaseValve> valves = new List<BaseValve>();
            foreach (Section section in sections)
            {
                foreach (ThermValve tv in section.ThermValves)
                    valves.Add(tv);
                foreach (Valve valve in section.Valves)
                    valves.Add(valve);
            }
            return valves.ToArray();
        }

        #endregion

        #region Serialization

        public void WriteXml(XmlNode parent)
        {
            CultureInfo en = new CultureInfo("en-US");
            XmlDocument doc = parent.OwnerDocument;
            XmlElement node = doc.CreateElement("flowpath");

            XmlAttribute attr = doc.CreateAttribute("id");
            attr.Value = id;
            node.Attributes.Append(attr);

            attr = doc.CreateAttribute("vssoll");
            attr.Value = vsSoll.ToString(en);
            node.Attributes.Append(attr);

            if (isBypass)
            {
                attr = doc.CreateAttribute("bypass");
                attr.Value = "true";
                node.Attributes.Append(attr);
            }

            XmlElement list = doc.CreateElement("sectionlist");
            foreach (Section section in sections)
            {
                XmlElement sectionNode = doc.CreateElement("section");
                attr = doc.CreateAttribute("id");
                attr.Value = section.ID;
                sectionNode.Attributes.Append(attr);
                list.AppendChild(sectionNode);
            }
            node.AppendChild(list);
            parent.AppendChild(node);
        }

        public override string ToString()
        {
            if (boiler != null)
                return string.Format(ResourceStringConverter.Convert(Resources.Flowpath_ToString1), id, vs_lh, PPump, DeltaP, Length);
            return string.Format(ResourceStringConverter.Convert(Resources.Flowpath_ToString2), id, Vs_ls, dpverf, CalcOutletPressure(), Length);
        }

        #endregion

        #region IComparable Member

        /// <summary>
        /// Ordnet nach der ID: numerische IDs nach ihrem Wert, sonst alphanumerisch.
        /// </summary>
        public int CompareTo(object obj)
        {
            Flowpath other = (Flowpath)obj;
            int value1;
            int value2;
            if (Int32.TryParse(id, out value1) && Int32.TryParse(other.id, out value2))
                return value1.CompareTo(value2);
            return string.Compare(id, other.id, StringComparison.Ordinal);
        }

        #endregion
    }
}
