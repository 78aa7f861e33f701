/*
 * Connects pump sizing items to an external executable whose install folder is read from the
 * 32-bit registry view. Init resolves the executable path into _applicationPath and sets
 * _bratevelAvailable, and FindPumps relies on that path, so Init has to run first. For each item,
 * FindPumps fills an embedded XML template with the item's head and flow, writes it to a temp
 * file, runs the executable on it and waits for it to exit. It then reads the result file back
 * into PumpData through Bratevel2DcsPump.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

using System.IO;

using Talrovel.SimulationBase;
using System.Xml;
using Talrovel.SimulationBase.Pumps.Pumps;
using Talrovel.SimulationBase.Pumps.Sizing;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Globalization;
using Talrovel.SimulationBase.Pumps;
using Microsoft.Win32;
using System.Linq;
using System.Runtime.InteropServices;

namespace DCS_Bratevel
{
    public class Bratevel : IPumpSizingApplication
    {
        /// <summary>
        /// Uninstall subkey that is opened under HKLM in the 32-bit view.
        /// </summary>
        private const string SpaiyRegistryPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\VSX_{4D9044C0-C8EF-4723-9364-C2EF8A574C95}";
        /// <summary>
        /// Value under that subkey that holds the install folder, which the executable name is
        /// appended to.
        /// </summary>
        private const string SpaiyRegistryKey = "InstallLocation";
        private const string SpaiyExeName = "SpaixAw.exe";

        /// <summary>
        /// Availability is reset to false first, so a repeated call reflects only the current
        /// registry and file state.
        /// </summary>
        public void Init()
        {
            _bratevelAvailable = false;
            _applicationPath = TryFindSpaixAutomaticly();

            // Empty when the subkey or its value is absent.
            if (_applicationPath == string.Empty)
            {
                return;
            }

            if (!File.Exists(_applicationPath))
            {
                return;
            }

            _bratevelAvailable = true;
        }

        public string Name { get { return Properties.Resources.NAME; } }

        public Bitmap Logo { get { return Properties.Resources.Logo; } }

        /// <summary>
        /// Wraps the single item in a list so it goes through the same path as a batch.
        /// </summary>
        public void FindPump(PumpSizingItem item, SizingMode mode)
        {  
            List<PumpSizingItem> l = new List<PumpSizingItem>();
            l.Add(item);
            FindPumps(l, mode);
        }

        /// <summary>
        /// Items are handled one after another, each blocking on its own process run, and results
        /// are written back into the items in place.
        /// </summary>
        public void FindPumps(IEnumerable<PumpSizingItem> items, SizingMode mode)
        {
            foreach (PumpSizingItem item in items)
            {
                // Fresh GUID names keep the input and output files of one item apart from every
                // other run in the temp folder.
                var fileNameIn = Path.Combine(Path.GetTempPath(), string.Format("{0}.xml", Guid.NewGuid()));
                var fileNameOut = Path.Combine(Path.GetTempPath(), string.Format("{0}.xml", Guid.NewGuid()));

                // Only the input path goes on the command line; the output path travels inside the
                // XML.
                var arguments = string.Format("/Ad \"{0}\" /HIDEMF", fileNameIn);
                
                //InputXML von den Resourcen einlesen
                Assembly asmObj = Assembly.GetExecutingAssembly();
                string Test;
                // The template is read from the embedded resource again for every item.
                using (Stream resourceStream = asmObj.GetManifestResourceStream("DCS_Bratevel.XML_Dateien.InputXml.xml"))
                using (StreamReader reader = new StreamReader(resourceStream))
                {
                    Test = reader.ReadToEnd();
                }
                //XMLDocument erstellen und mit String beleben
                XmlDocument InputXML = new XmlDocument();
                InputXML.LoadXml(Test);

                // en-US forces '.' as the decimal separator; the divisions reverse the ×100 and
                // ×1000 scaling applied when results are read back.
                var enus = new CultureInfo("EN-us");
                var headNode = InputXML.SelectSingleNode("DataExchange/Data/Projectlist/Pump/Head");
                headNode.InnerText = (item.H / 100).ToString(enus);
                var flowNode = InputXML.SelectSingleNode("DataExchange/Data/Projectlist/Pump/Flow");
                flowNode.InnerText = (item.Q / 1000).ToString(enus);
                // Tells the executable where to write its result file.
                var xmloutput = InputXML.SelectSingleNode("DataExchange/ProcessingParameter/XMLOutput");
                xmloutput.InnerText = fileNameOut;

                InputXML.Save(fileNameIn);

                var installationPath = _applicationPath;

                var processStartInfo = new ProcessStartInfo(installationPath, arguments);                
                // Blocks with no timeout until the process exits.
                Process.Start(processStartInfo).WaitForExit();

                File.Delete(fileNameIn);

                // When no output file appears, the item's PumpData is left unchanged.
                if (File.Exists(fileNameOut))
                {
                    var outputXml = new XmlDocument();
                    // With no resolver, external DTDs and entities referenced by the result file
                    // are not fetched.
                    outputXml.XmlResolver = null;
                    outputXml.Load(fileNameOut);

                    // A result without a Pump node clears PumpData; Bratevel2DcsPump can also
                    // return null when no curve could be read.
                    var productNode = outputXml.SelectSingleNode("DataExchange/Data/Projectlist/Pump");
                    if (productNode != null)
                    {
                        item.PumpData = Bratevel2DcsPump(productNode);
                    }
                    else
                    {
                        item.PumpData = null;
                    }

                    File.Delete(fileNameOut);
                }
            }
        }

        public void Setup()
        {
        }

        public bool HasOptions { get { return false; } }

        public void Options()
        {

        }

        public bool IsAvailable { get { return _bratevelAvailable; } }

        public bool IsAutomaticSizingAvailable { get { return false; } }

        private string _applicationPath = string.Empty;

        private bool _bratevelAvailable = false;

        /// <summary>
        /// Returns the inner text of the child at the given XPath, or an empty string when it is
        /// missing, so the numeric parsers that call it throw a FormatException on a missing value.
        /// </summary>
        private string GetNodeValue(XmlNode node, string nodemname)
        {
            var retval = node.SelectSingleNode(nodemname);
            if (retval != null)
            {
                return retval.InnerText;
            }
            else
            {
                return string.Empty;
            }
        }
 
        /// <summary>
        /// Reads the header fields, maps the control type, then turns up to two curves into levels
        /// while tracking head and volume bounds.
        /// </summary>
        protected PumpData Bratevel2DcsPump(XmlNode BratevelProduct)
        {
            // de-DE expects comma decimals, so "3,6" parses as 3.6.
            var germanCulture = new CultureInfo("DE-de");

            PumpData ret = new PumpData()
            {
                Company = Properties.Resources.CompanyName,
                Model = GetNodeValue(BratevelProduct, "Model"),
                OrderNumber = GetNodeValue(BratevelProduct, "Ordernumber")
            }
            
            ;
            ret.PN = GetNodeValue(BratevelProduct, "Pn");
            ret.Serie = GetNodeValue(BratevelProduct, "Serie");
            // Lower-casing makes the match case-insensitive; any text not listed maps to Unknown.
            var controltype = GetNodeValue(BratevelProduct, "Controltype").ToLower();
            switch (controltype)
            {
                
                case "ungeregelt":
                case "n - konstant":
                    ret.ControlType = PumpControlType.N_Const;
                    break;
                case "dp - konstant":
                case "dp - variabel":
                case "dp - variabel \\ konstant":
                case "dp - anlagenkennlinie":
                    ret.ControlType = PumpControlType.Dp_Const;
                    break;
                default:
                    ret.ControlType = PumpControlType.Unknown;
                    break;
            }

            // A NaN minP means no head has been taken yet, and maxP starts at 0, so only positive
            // heads raise it.
            var minP = double.NaN;
            var maxP = 0.0;

            List<XmlNode> curveNodeL = new List<XmlNode>();
            // MaxCurve is added before MinCurve, so Levels keeps that order; a missing curve or
            // one without an ID is skipped.
            curveNodeL.Add(BratevelProduct.SelectSingleNode("MaxCurve"));
            curveNodeL.Add(BratevelProduct.SelectSingleNode("MinCurve"));

            foreach (var curveNode in curveNodeL)
            {
                // Volume bounds are reset for each curve.
                double minVolume = double.NaN;
                double maxVolume = 0;
                if (curveNode != null && curveNode.SelectSingleNode("ID") != null)
                {
                    PumpLevel lvl = new PumpLevel()
                    {
                        ID = GetNodeValue(curveNode, "ID"),
                        RPM = int.Parse(GetNodeValue(curveNode, "Rpm"), germanCulture)
                    };


                    // Exactly eleven points, index 0 to 10, are read, and every one of them must
                    // be present.
                    for (int i = 0; i <= 10; i++)
                    {
                        // Scaling example: X "3,6" becomes Q 3600 and Y "12,5" becomes H 1250,
                        // while the power value is kept unscaled.
                        var Q = double.Parse(GetNodeValue(curveNode, string.Format("Items_QH/X{0}", i)), germanCulture) * 1000;
                        var H = double.Parse(GetNodeValue(curveNode, string.Format("Items_QH/Y{0}", i)), germanCulture) * 100;
                        var DP = double.Parse(GetNodeValue(curveNode, string.Format("Items_P1/Y{0}", i)), germanCulture);

                        // Only the first point of each curve feeds minP, and the smallest wins:
                        // first heads of 1250 and 400 give 400.
                        if (i == 0 && H >= 0)
                        {
                            if (double.IsNaN(minP) || H < minP)
                            {
                                minP = H;
                            }
                        }

                        // maxP is the largest head over every point of both curves.
                        if (H > maxP)
                        {
                            maxP = H;
                        }

                        // minVolume stays NaN if the curve has no non-negative flow.
                        if (Q >= 0)
                        {
                            if (double.IsNaN(minVolume) || Q < minVolume)
                            {
                                minVolume = Q;
                            }
                        }

                        if (Q > maxVolume)
                        {
                            maxVolume = Q;
                        }

                        lvl.Curve.Add(new PumpCurveItem(Q, H, DP));
                    }

                    lvl.MinVolume = minVolume;
                    lvl.MaxVolume = maxVolume;
                    ret.Levels.Add(lvl);
                }
            }
            ret.MinP = minP;
            ret.MaxP = maxP;
            // PrepareData runs once both levels and bounds are set, and before RatedLevel is
            // assigned.
            ret.PrepareData();

            ret.RatedLevel = GetNodeValue(BratevelProduct, "RatedLevel");

            // With no readable curve, the user sees an error box and the caller receives null.
            if (ret.Levels.Count == 0)
            {
                MessageBox.Show(Properties.Resources.Message_InvalidPump, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            
            return ret;
        }

        /// <summary>
        /// Returns an empty string when the subkey or its install value is absent; existence of the
        /// file is checked by Init.
        /// </summary>
        private string TryFindSpaixAutomaticly()
        {
            var path = string.Empty;
            var reg = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            var key = reg.OpenSubKey(SpaiyRegistryPath);
            if (key != null && key.GetValueNames().Contains(SpaiyRegistryKey))
            {
                path = Path.Combine((string)key.GetValue(SpaiyRegistryKey), SpaiyExeName);
            }

            return path;
        }
    }
}
