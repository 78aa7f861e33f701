// Stand-in for the Spaix pump selector (SpaixAw.exe): the pump selection the DCS plug-in DCS_Bratevel asks for.
// Call: SpaixAw /Ad "request.xml" /HIDEMF. The request (DataExchange) holds the duty point (Pump/Head in m, Pump/Flow
// in m³/h) and the answer file (ProcessingParameter/XMLOutput). The answer is a DataExchange with the smallest pump of
// the list that reaches the duty point: its largest and smallest curve with 11 points each (Q in m³/h, H in m,
// P1 in W, German number format), rated on the lower curve that reaches the point. No answer file is written when
// no pump reaches the point.
using System;
using System.Globalization;
using System.Xml;

namespace SpaixAw
{
    internal static class Program
    {
        private static readonly CultureInfo En = CultureInfo.InvariantCulture;
        private static readonly CultureInfo De = new CultureInfo("de-DE");

        /// <summary>
        /// The pump list: model, order number, series, control type (Spaix text), and the largest and the smallest
        /// curve: head at zero flow (m), largest flow (m³/h), power input (W).
        /// </summary>
        private static readonly object[][] Pumps =
        {
            new object[] { "Calio-Z 25/1-4", "29131101", "Calio-Z", "n - konstant", new[] { 4.0, 2.5, 40.0 }, new[] { 2.0, 1.5, 20.0 } },
            new object[] { "Calio-Z 32/1-8", "29131205", "Calio-Z", "dp - konstant", new[] { 8.0, 6.0, 140.0 }, new[] { 1.0, 3.0, 12.0 } },
        };

        private static int Main(string[] args)
        {
            int ad = Array.IndexOf(args, "/Ad");
            if (ad < 0 || ad == args.Length - 1)
            {
                Console.Error.WriteLine("usage: SpaixAw /Ad \"request.xml\" /HIDEMF");
                return 1;
            }

            var request = new XmlDocument();
            request.Load(args[ad + 1]);
            double h = double.Parse(request.SelectSingleNode("DataExchange/Data/Projectlist/Pump/Head").InnerText, En);
            double q = double.Parse(request.SelectSingleNode("DataExchange/Data/Projectlist/Pump/Flow").InnerText, En);
            string outFile = request.SelectSingleNode("DataExchange/ProcessingParameter/XMLOutput").InnerText;

            foreach (object[] pump in Pumps)
            {
                double[] max = (double[])pump[4];
                if (Head(max, q) < h)
                    continue;

                var doc = new XmlDocument();
                XmlElement node = (XmlElement)doc.AppendChild(doc.CreateElement("DataExchange"))
                    .AppendChild(doc.CreateElement("Data")).AppendChild(doc.CreateElement("Projectlist")).AppendChild(doc.CreateElement("Pump"));
                Add(node, "Model", (string)pump[0]);
                Add(node, "Ordernumber", (string)pump[1]);
                Add(node, "Pn", "10");
                Add(node, "Serie", (string)pump[2]);
                Add(node, "Controltype", (string)pump[3]);
                Add(node, "RatedLevel", Head((double[])pump[5], q) < h ? "max" : "min");
                AddCurve(node, "MaxCurve", "max", 2900, max);
                AddCurve(node, "MinCurve", "min", 1400, (double[])pump[5]);
                doc.Save(outFile);
                return 0;
            }
            return 0;
        }

        private static void AddCurve(XmlElement pump, string name, string id, int rpm, double[] curve)
        {
            XmlElement node = Add(pump, name, null);
            Add(node, "ID", id);
            Add(node, "Rpm", rpm.ToString(De));
            XmlElement qh = Add(node, "Items_QH", null);
            XmlElement p1 = Add(node, "Items_P1", null);
            for (int i = 0; i <= 10; i++)
            {
                double qi = curve[1] * i / 10;
                Add(qh, "X" + i, qi.ToString(De));
                Add(qh, "Y" + i, Head(curve, qi).ToString("0.###", De));
                Add(p1, "Y" + i, (curve[2] * (0.7 + 0.5 * i / 10)).ToString("0.#", De));
            }
        }

        /// <summary>
        /// Head (m) of a curve at the flow q (m³/h): a parabola from the head at zero flow to zero at the largest flow.
        /// </summary>
        private static double Head(double[] curve, double q)
        {
            return curve[0] * (1 - (q / curve[1]) * (q / curve[1]));
        }

        private static XmlElement Add(XmlElement parent, string name, string text)
        {
            XmlElement element = parent.OwnerDocument.CreateElement(name);
            if (text != null)
                element.InnerText = text;
            parent.AppendChild(element);
            return element;
        }
    }
}
