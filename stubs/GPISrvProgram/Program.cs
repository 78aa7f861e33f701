// Stand-in for Grundfos GPC (GPISrvProgram.exe): the pump selection the DCS plug-in Talrovel.SimulationBase.GPC asks for.
// Call: GPISrvProgram /xml /in="request.xml" /out="response.xml". The request is a CAPSRequest/SizingRequest with
// Flow (m³/h) and Head (m); the answer is a CAPSResponse with the smallest pump of the list (and its lowest speed step)
// that reaches the duty point, its curves in m³/h, m and kW, or an Error when none does.
using System;
using System.Globalization;
using System.Xml;

namespace GPISrvProgram
{
    internal static class Program
    {
        private static readonly CultureInfo En = CultureInfo.InvariantCulture;

        /// <summary>
        /// The pump list: name, product number, product group, speed control, and per speed step the head at zero
        /// flow (m), the largest flow (m³/h) and the power input (kW).
        /// </summary>
        private static readonly object[][] Pumps =
        {
            new object[] { "GP 25-40", "96281402", "UPS (B)", "fixed speed", new[] { new[] { 2.0, 1.6, 0.025 }, new[] { 3.0, 2.2, 0.035 }, new[] { 4.0, 2.8, 0.045 } } },
            new object[] { "GP 25-60", "96281498", "UPS (B)", "fixed speed", new[] { new[] { 3.5, 2.5, 0.045 }, new[] { 5.0, 3.2, 0.065 }, new[] { 6.0, 3.8, 0.09 } } },
            new object[] { "GP 32-80 E", "96401818", "MAGNA/UPE Serie 2000 (B)", "variable speed", new[] { new[] { 2.0, 4.0, 0.03 }, new[] { 8.0, 8.0, 0.25 } } },
        };

        private static int Main(string[] args)
        {
            string inFile = null, outFile = null;
            foreach (string arg in args)
            {
                if (arg.StartsWith("/in=", StringComparison.OrdinalIgnoreCase)) inFile = arg.Substring(4).Trim('"');
                if (arg.StartsWith("/out=", StringComparison.OrdinalIgnoreCase)) outFile = arg.Substring(5).Trim('"');
            }
            if (inFile == null || outFile == null)
            {
                Console.Error.WriteLine("usage: GPISrvProgram /xml /in=\"request.xml\" /out=\"response.xml\"");
                return 1;
            }

            var request = new XmlDocument();
            request.Load(inFile);
            double q = double.Parse(request.SelectSingleNode("CAPSRequest/SizingRequest/Flow").InnerText, En);
            double h = double.Parse(request.SelectSingleNode("CAPSRequest/SizingRequest/Head").InnerText, En);

            var response = new XmlDocument();
            XmlElement output = (XmlElement)response.AppendChild(response.CreateElement("CAPSResponse")).AppendChild(response.CreateElement("CAPSOutput"));
            foreach (object[] pump in Pumps)
            {
                double[][] steps = (double[][])pump[4];
                for (int step = 0; step < steps.Length; step++)
                {
                    if (Head(steps[step], q) < h)
                        continue;
                    XmlElement product = (XmlElement)output.AppendChild(response.CreateElement("ProductSet")).AppendChild(response.CreateElement("Product"));
                    Add(product, "Name", (string)pump[0]);
                    Add(product, "ProductNumber", (string)pump[1]);
                    Add(Add(product, "NominalPressure", null), "Value", "10");
                    Add(product, "ProductGroupText", (string)pump[2]);
                    Add(product, "Voltage", "1 x 230 V");
                    Add(product, "SpeedControl", (string)pump[3]);
                    Add(product, "SelectedSpeedStep", (step + 1).ToString(En));
                    XmlElement curveSet = Add(product, "CurveSet", null);
                    for (int s = 0; s < steps.Length; s++)
                    {
                        XmlElement curve = Add(curveSet, "Curve", null);
                        XmlElement header = Add(curve, "CurveHeader", null);
                        Add(header, "Step", (s + 1).ToString(En));
                        Add(header, "RPM", (1000 + 600 * s).ToString(En));
                        Add(Add(header, "QMin", null), "Value", "0");
                        Add(Add(header, "QMax", null), "Value", (steps[s][1] * 0.9).ToString(En));
                        for (int i = 0; i <= 5; i++)
                        {
                            double qi = steps[s][1] * i / 5;
                            XmlElement point = Add(curve, "CurvePoint", null);
                            Add(Add(point, "Q", null), "Value", qi.ToString(En));
                            Add(Add(point, "H", null), "Value", Head(steps[s], qi).ToString("0.###", En));
                            Add(Add(point, "P1", null), "Value", (steps[s][2] * (0.7 + 0.5 * i / 5)).ToString("0.####", En));
                        }
                    }
                    response.Save(outFile);
                    return 0;
                }
            }
            Add(output, "Error", string.Format(En, "No pump found for Q = {0} m³/h, H = {1} m.", q, h));
            response.Save(outFile);
            return 0;
        }

        /// <summary>
        /// Head (m) of a speed step at the flow q (m³/h): a parabola from the head at zero flow to zero at the largest flow.
        /// </summary>
        private static double Head(double[] step, double q)
        {
            return step[0] * (1 - (q / step[1]) * (q / step[1]));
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
