// Stand-in for Wilo Quick-Select: the pump selection the DCS plug-in Talrovel.SimulationBase.QUICKSELECT asks for.
// Call: Quick-Select -vfr <flow m³/h> -lop <head m> [-Application ... -FrozenDutyPoint ... -disable-search-button ...].
// Writes the smallest pump of the list that reaches the duty point to pumpselection.xml in the temporary folder
// (levels with points p in m, v in m³/h, p1 in W; the level that reaches the point is "active"); writes nothing
// when none does, as the program does when the user cancels.
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace QuickSelect
{
    internal static class Program
    {
        private static readonly CultureInfo En = CultureInfo.InvariantCulture;

        /// <summary>
        /// The pump list: model, order number, series, control type (as DCS names it), and per level the head at
        /// zero flow (m), the largest flow (m³/h) and the power input (W).
        /// </summary>
        private static readonly object[][] Pumps =
        {
            new object[] { "Star-Z 20/4", "4132761", "Star-Z", "CharacteristicLine", new[] { new[] { 2.5, 1.5, 30.0 }, new[] { 3.5, 2.0, 40.0 }, new[] { 4.5, 2.5, 55.0 } } },
            new object[] { "Stratos-Z 25/1-8", "2090458", "Stratos-Z", "ConstantDeltaP", new[] { new[] { 1.0, 3.0, 10.0 }, new[] { 8.0, 6.0, 130.0 } } },
        };

        private static int Main(string[] args)
        {
            double q = double.NaN, h = double.NaN;
            for (int i = 0; i < args.Length - 1; i++)
            {
                if (args[i] == "-vfr") q = double.Parse(args[i + 1], En);
                if (args[i] == "-lop") h = double.Parse(args[i + 1], En);
            }
            if (double.IsNaN(q) || double.IsNaN(h))
            {
                Console.Error.WriteLine("usage: Quick-Select -vfr <flow m³/h> -lop <head m>");
                return 1;
            }

            foreach (object[] pump in Pumps)
            {
                double[][] levels = (double[][])pump[4];
                int active = Array.FindIndex(levels, level => Head(level, q) >= h);
                if (active < 0)
                    continue;

                var doc = new XmlDocument();
                XmlElement root = (XmlElement)doc.AppendChild(doc.CreateElement("pump"));
                root.SetAttribute("company", "Wilo");
                root.SetAttribute("model", (string)pump[0]);
                Add(root, "ordernumber", (string)pump[1]);
                Add(root, "serie", (string)pump[2]);
                Add(root, "pn", "10");
                Add(root, "voltage", "1~230 V");
                Add(root, "controltype", (string)pump[3]);
                Add(root, "pmin", levels[0][0].ToString(En));
                Add(root, "pmax", levels[levels.Length - 1][0].ToString(En));
                XmlElement levelsNode = Add(root, "levels", null);
                for (int l = 0; l < levels.Length; l++)
                {
                    XmlElement level = Add(levelsNode, "level", null);
                    level.SetAttribute("id", (l + 1).ToString(En));
                    level.SetAttribute("rpm", (1200 + 700 * l).ToString(En));
                    if (l == active)
                        level.SetAttribute("active", "true");
                    for (int i = 0; i <= 5; i++)
                    {
                        double qi = levels[l][1] * i / 5;
                        XmlElement point = Add(level, "point", null);
                        point.SetAttribute("p", Head(levels[l], qi).ToString("0.###", En));
                        point.SetAttribute("v", qi.ToString(En));
                        point.SetAttribute("p1", (levels[l][2] * (0.7 + 0.5 * i / 5)).ToString("0.#", En));
                    }
                }
                doc.Save(Path.Combine(Path.GetTempPath(), "pumpselection.xml"));
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Head (m) of a level at the flow q (m³/h): a parabola from the head at zero flow to zero at the largest flow.
        /// </summary>
        private static double Head(double[] level, double q)
        {
            return level[0] * (1 - (q / level[1]) * (q / level[1]));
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
