/*
 * Holds a pump's catalogue data and reads and writes it as XML. FromFile loads a document and
 * passes its root to FromNode, which fills the header fields, builds one PumpLevel per
 * levels/level element from its point children and then calls PrepareData. PrepareData sorts each
 * curve by flow and the levels by head at zero flow, which PumpLevel's interpolation and
 * GetLevel's fallback depend on. SaveToFile and SaveToNode write the same element and attribute
 * names that FromNode reads. Units are l/h for flow, hPa for head and W for power.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Talrovel.SimulationBase.Pumps.Pumps
{
    /// <summary>
    /// Pumpendaten aus dem Pumpenkatalog (*.pump) oder aus einem Pumpenauslegungsprogramm.
    /// Einheiten: Fördermenge in l/h, Förderhöhe in hPa, Leistungsaufnahme in W.
    /// </summary>
    public class PumpData
    {
        #region Properties

        public string Company = string.Empty;
        public string Model = string.Empty;
        public string OrderNumber = string.Empty;
        public string PN = string.Empty;
        public string Serie = string.Empty;
        public string Voltage = string.Empty;

        /// <summary>
        /// ID der Stufe, mit der die Pumpe ausgelegt wurde.
        /// </summary>
        public string RatedLevel = string.Empty;

        /// <summary>
        /// Stays Unknown when the source has no controltype element.
        /// </summary>
        public PumpControlType ControlType = PumpControlType.Unknown;

        /// <summary>
        /// Kleinste Förderhöhe (hPa).
        /// </summary>
        public double MinP;

        /// <summary>
        /// Größte Förderhöhe (hPa).
        /// </summary>
        public double MaxP;

        /// <summary>
        /// Drehzahlstufen, nach Förderhöhe aufsteigend (die letzte ist die größte).
        /// </summary>
        public List<PumpLevel> Levels = new List<PumpLevel>();

        #endregion

        #region Calculation

        /// <summary>
        /// Ordnet die Kennlinien nach der Fördermenge und die Stufen nach der Förderhöhe.
        /// </summary>
        public void PrepareData()
        {
            // Curves must be sorted before any GetH call, because PumpLevel walks adjacent points
            // assuming ascending flow and the level sort below calls GetH.
            foreach (PumpLevel level in Levels)
            {
                level.Curve.Sort((a, b) => a.Q.CompareTo(b.Q));
                // A maxvolume of 0 or less is replaced by the largest flow on the sorted curve,
                // e.g. points at 0, 500 and 1200 l/h give 1200.
                if (level.MaxVolume <= 0 && level.Curve.Count > 0)
                    level.MaxVolume = level.Curve[level.Curve.Count - 1].Q;
            }
            // Orders levels by shut-off head (head at flow 0), so the last level has the highest
            // shut-off head; a level without points has head 0 and sorts first.
            Levels.Sort((a, b) => a.GetH(0).CompareTo(b.GetH(0)));
        }

        /// <summary>
        /// Stufe mit der ID; die größte Stufe, wenn es die ID nicht gibt.
        /// </summary>
        public PumpLevel GetLevel(string id)
        {
            // The ID comparison is case-sensitive.
            foreach (PumpLevel level in Levels)
            {
                if (string.Compare(level.ID, id, false) == 0)
                    return level;
            }
            // An unknown ID falls back to the last, strongest level; null is returned only when
            // there are no levels.
            return Levels.Count > 0 ? Levels[Levels.Count - 1] : null;
        }

        /// <summary>
        /// Leistungsaufnahme (W) im Betriebspunkt V (l/h), P (hPa): zwischen den Stufen nach der Förderhöhe
        /// interpoliert; 0, wenn der Katalog keine Leistung angibt.
        /// </summary>
        public double CalcP1(double V, double P)
        {
            // At flow V, lower becomes the level with the highest head not above P and upper the
            // one with the lowest head not below P; the order of Levels does not matter here.
            PumpLevel lower = null;
            PumpLevel upper = null;
            foreach (PumpLevel level in Levels)
            {
                double h = level.GetH(V);
                if (h <= P && (lower == null || h > lower.GetH(V)))
                    lower = level;
                if (h >= P && (upper == null || h < upper.GetH(V)))
                    upper = level;
            }
            // When P lies above or below every level, both ends become the same outermost level
            // and its power is returned without extrapolation.
            if (lower == null)
                lower = upper;
            if (upper == null)
                upper = lower;
            // Reached only when Levels is empty.
            if (lower == null)
                return 0;

            double h0 = lower.GetH(V);
            double h1 = upper.GetH(V);
            double p0 = lower.GetP1(V);
            double p1 = upper.GetP1(V);
            // Equal heads, e.g. P lying exactly on a level, return that level's power and avoid
            // dividing by zero.
            if (h1 == h0)
                return p0;
            // Example: heads 300 and 500 hPa with 200 and 300 W at V, and P = 400 hPa, give 200 +
            // 100 * 100 / 200 = 250 W.
            return p0 + (P - h0) * (p1 - p0) / (h1 - h0);
        }

        #endregion

        #region Serialization

        public static PumpData FromFile(string filename)
        {
            XmlDocument doc = new XmlDocument();
            // Without a resolver, external DTDs or entities referenced by the file are not
            // fetched.
            doc.XmlResolver = null;
            doc.Load(filename);
            return FromNode(doc.DocumentElement);
        }

        public static PumpData FromNode(XmlNode node)
        {
            // Numbers are parsed with en-US culture so the decimal point is '.' whatever the
            // system culture; SaveToNode writes with the same culture.
            CultureInfo en = new CultureInfo("en-US");
            PumpData data = new PumpData();
            data.Company = GetAttribute(node, "company");
            data.Model = GetAttribute(node, "model");
            data.OrderNumber = GetElement(node, "ordernumber");
            data.Serie = GetElement(node, "serie");
            data.PN = GetElement(node, "pn");
            data.Voltage = GetElement(node, "voltage");
            data.RatedLevel = GetElement(node, "ratedlevel");
            string controlType = GetElement(node, "controltype");
            // Parsing ignores case and accepts any alias, so "Dp_Var" and "VariableDeltaP" give
            // the same value; an unknown name throws ArgumentException.
            if (controlType != string.Empty)
                data.ControlType = (PumpControlType)Enum.Parse(typeof(PumpControlType), controlType, true);
            // A missing pmin or pmax element yields an empty string, which makes double.Parse
            // throw FormatException; the same holds for the level attributes below.
            data.MinP = double.Parse(GetElement(node, "pmin"), en);
            data.MaxP = double.Parse(GetElement(node, "pmax"), en);

            foreach (XmlNode levelNode in node.SelectNodes("levels/level"))
            {
                PumpLevel level = new PumpLevel();
                level.ID = GetAttribute(levelNode, "id");
                level.RPM = int.Parse(GetAttribute(levelNode, "rpm"), en);
                level.MinVolume = double.Parse(GetAttribute(levelNode, "minvolume"), en);
                level.MaxVolume = double.Parse(GetAttribute(levelNode, "maxvolume"), en);
                foreach (XmlNode point in levelNode.SelectNodes("point"))
                {
                    // The p1 attribute is optional; 0 marks the power as unknown.
                    double p1 = 0;
                    if (point.Attributes["p1"] != null)
                        p1 = double.Parse(point.Attributes["p1"].Value, en);
                    // A point without a v or p attribute throws NullReferenceException.
                    level.Curve.Add(new PumpCurveItem(
                        double.Parse(point.Attributes["v"].Value, en),
                        double.Parse(point.Attributes["p"].Value, en),
                        p1));
                }
                data.Levels.Add(level);
            }
            // Sorting runs only after every level and point has been read.
            data.PrepareData();
            return data;
        }

        /// <summary>
        /// Speichert die Pumpe als &lt;Firma&gt;_&lt;Bestellnummer&gt;.pump im Verzeichnis.
        /// </summary>
        public void SaveToFile(string dir)
        {
            // Invalid file-name characters become '_', so an order number such as "12/34" ends up
            // as "12_34" in the name; an existing file of that name is overwritten.
            string name = string.Format("{0}_{1}.pump", Company, OrderNumber);
            foreach (char c in Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');

            XmlDocument doc = new XmlDocument();
            // Creates the pump root element that SaveToNode fills.
            doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><pump/>");
            SaveToNode(doc.DocumentElement);
            doc.Save(Path.Combine(dir, name));
        }

        /// <summary>
        /// Appends child elements without removing existing ones, so it expects an empty node.
        /// </summary>
        public void SaveToNode(XmlNode node)
        {
            CultureInfo en = new CultureInfo("en-US");
            XmlDocument doc = node.OwnerDocument;
            SetAttribute(node, "company", Company);
            SetAttribute(node, "model", Model);
            AddElement(node, "ordernumber", OrderNumber);
            AddElement(node, "serie", Serie);
            AddElement(node, "pn", PN);
            AddElement(node, "voltage", Voltage);
            AddElement(node, "ratedlevel", RatedLevel);
            // For aliased values this writes one of the names sharing the value; FromNode parses
            // any of them back to the same value.
            AddElement(node, "controltype", ControlType.ToString());
            AddElement(node, "pmin", MinP.ToString(en));
            AddElement(node, "pmax", MaxP.ToString(en));

            XmlNode levelsNode = doc.CreateElement("levels");
            node.AppendChild(levelsNode);
            foreach (PumpLevel level in Levels)
            {
                XmlNode levelNode = doc.CreateElement("level");
                SetAttribute(levelNode, "id", level.ID);
                SetAttribute(levelNode, "rpm", level.RPM.ToString(en));
                SetAttribute(levelNode, "minvolume", level.MinVolume.ToString(en));
                SetAttribute(levelNode, "maxvolume", level.MaxVolume.ToString(en));
                foreach (PumpCurveItem item in level.Curve)
                {
                    XmlNode point = doc.CreateElement("point");
                    SetAttribute(point, "v", item.Q.ToString(en));
                    SetAttribute(point, "p", item.H.ToString(en));
                    // p1 is always written, including 0 for unknown power.
                    SetAttribute(point, "p1", item.P1.ToString(en));
                    levelNode.AppendChild(point);
                }
                levelsNode.AppendChild(levelNode);
            }
        }

        private static string GetAttribute(XmlNode node, string name)
        {
            // A missing attribute yields an empty string, not null.
            return node.Attributes[name] != null ? node.Attributes[name].Value : string.Empty;
        }

        private static string GetElement(XmlNode node, string name)
        {
            // The name is used as a relative XPath, so only a direct child element is found.
            XmlNode element = node.SelectSingleNode(name);
            return element != null ? element.InnerText : string.Empty;
        }

        private static void SetAttribute(XmlNode node, string name, string value)
        {
            XmlAttribute attr = node.OwnerDocument.CreateAttribute(name);
            attr.Value = value;
            node.Attributes.Append(attr);
        }

        private static void AddElement(XmlNode node, string name, string value)
        {
            XmlNode element = node.OwnerDocument.CreateElement(name);
            element.InnerText = value;
            node.AppendChild(element);
        }

        #endregion
    }
}
