/*
 * Sizes pumps by running an external program once per item: each request is written as XML to the
 * temp folder, the program is started with /in and /out paths and awaited, and the response is
 * turned into PumpData or shown as an error. The program path lives in an XML options file under
 * the machine-wide application data folder; GetGpcPath reads it and SetGpcPath writes it. Init
 * caches that path and reports the application available only when a file exists there. FindPumps
 * starts the cached path, so Init must run first, and Options calls Init again after its dialog
 * closes so availability follows the newly saved path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using Talrovel.SimulationBase.Pumps.Pumps;
using Talrovel.SimulationBase.Pumps.Sizing;

using Talrovel.SimulationBase.GPC.Properties;

namespace Talrovel.SimulationBase.GPC
{
    public class Gpc : IPumpSizingApplication
    {
        /// <summary>
        /// Set only by Init and exposed through IsAvailable; it stays false until Init finds an
        /// existing file at the stored path.
        /// </summary>
        private bool _gpcAvailable;

        public void Init()
        {
            // Reset first, so an empty path or a missing file leaves the application reported
            // unavailable rather than keeping an earlier result.
            _gpcAvailable = false;
            _applicationPath = GetGpcPath();
            if (_applicationPath == string.Empty)
            {
                return;
            }

            if (!File.Exists(_applicationPath))
            {
                return;
            }
            _gpcAvailable = true;
        }

        /// <summary>
        /// Filled by Init; FindPumps starts this path, so it stays empty until Init has run.
        /// </summary>
        private string _applicationPath = string.Empty;

        #region IPumpPlugin Member

        public string Name
        {
            get
            {
                return Resources.NAME;
            }
        }

        public Bitmap Logo
        {
            get
            {
                return Resources.Logo;
            }
        }

        #endregion

        #region IPumpSizingApplication Member

        /// <summary>
        /// Wraps the single item in a list so both entry points share one request and parsing path.
        /// </summary>
        public void FindPump(PumpSizingItem item, SizingMode mode)
        {
            List<PumpSizingItem> items = new List<PumpSizingItem>();
            items.Add(item);
            FindPumps(items, mode);
        }

        public void FindPumps(IEnumerable<PumpSizingItem> items, SizingMode mode)
        {
            // Items are handled strictly one after another: each request waits for the program to
            // exit before the next one is written.
            foreach (PumpSizingItem item in items)
            {
                // New GUID names for request and result keep repeated or parallel runs from
                // reading each other's files.
                string requestPath = Path.Combine(Path.GetTempPath(), String.Format("{0}.xml", Guid.NewGuid().ToString()));
                string resultPath = Path.Combine(Path.GetTempPath(), String.Format("{0}.xml", Guid.NewGuid().ToString()));
                // Both paths are quoted so a temp folder containing spaces still reaches the
                // program as single arguments.
                string paramstr = String.Format("/xml /in=\"{0}\" /out=\"{1}\"", requestPath, resultPath);

                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<?xml version=\"1.0\" encoding=\"iso-8859-1\" standalone=\"yes\"?>" +
                            "<CAPSRequest/>");

                // A fixed English culture writes and parses decimals with a period whatever the
                // system culture is.
                System.Globalization.CultureInfo us = new System.Globalization.CultureInfo("EN-us");

                XmlNode sizingRequest = doc.CreateElement("SizingRequest");
                doc.DocumentElement.AppendChild(sizingRequest);

                XmlNode xmlmode = doc.CreateElement("Application");
                xmlmode.InnerText = "Heating";
                sizingRequest.AppendChild(xmlmode);
                XmlNode language = doc.CreateElement("Language");
                language.InnerText = "DEU";
                sizingRequest.AppendChild(language);
                XmlNode units = doc.CreateElement("UnitSystem");
                units.InnerText = "UC_Default_Units";
                sizingRequest.AppendChild(units);
                XmlNode flow = doc.CreateElement("Flow");
                // Q is divided by 1000 and H by 100, and Gpc2DcsPump multiplies by the same
                // factors; for example, H of 350 is sent as "3.5" and read back as 350.
                flow.InnerText = (item.Q / 1000.0).ToString(us);
                sizingRequest.AppendChild(flow);
                XmlNode xmlhead = doc.CreateElement("Head");
                xmlhead.InnerText = (item.H / 100.0).ToString(us);
                sizingRequest.AppendChild(xmlhead);
                XmlNode frequency = doc.CreateElement("Frequency");
                frequency.InnerText = "50";
                sizingRequest.AppendChild(frequency);
                XmlNode pumpedLiquid = doc.CreateElement("PumpedLiquid");
                pumpedLiquid.InnerText = "1";
                sizingRequest.AppendChild(pumpedLiquid);
                XmlNode curveSetWanted = doc.CreateElement("CurveSetWanted");
                curveSetWanted.InnerText = "true";
                sizingRequest.AppendChild(curveSetWanted);

                // The request must be on disk before the process starts, because the program reads
                // it from the /in path.
                doc.Save(requestPath);

                ProcessStartInfo psI = new ProcessStartInfo(_applicationPath, paramstr);
                Process p = Process.Start(psI);
                // This blocks the caller until the external program exits.
                p.WaitForExit();

                // remove request xml
                File.Delete(requestPath);

                // With no result file, item.PumpData keeps its previous value; the same holds when
                // the response reports an error.
                if (File.Exists(resultPath))
                {
                    XmlDocument docRes = new XmlDocument();
                    docRes.XmlResolver = null;
                    docRes.Load(resultPath);
                    XmlNode errors = docRes.SelectSingleNode("CAPSResponse/CAPSOutput/Error");
                    if (errors != null)
                    {
                        MessageBox.Show(errors.InnerText, Resources.Error, MessageBoxButtons.OK,
                                        MessageBoxIcon.Stop);
                    }
                    else
                    {
                        // Only the first Product node is used; when there is none, PumpData is set
                        // to null, which clears any earlier result on the item.
                        XmlNode xmlPump = docRes.SelectSingleNode("CAPSResponse/CAPSOutput/ProductSet/Product");
                        PumpData pump = null;
                        if (xmlPump != null)
                        {
                            pump = Gpc2DcsPump(xmlPump);
                        }
                        item.PumpData = pump;
                    }
                    // remove response xml
                    File.Delete(resultPath);
                }
            }
        }

        /// <summary>
        /// Returns an empty string when the path is absent, so callers that parse numbers rely on
        /// those nodes being present.
        /// </summary>
        private String GetNodeValue(XmlNode node, string nodemname)
        {
            XmlNode tmp = node.SelectSingleNode(nodemname);
            if (tmp != null)
            {
                return tmp.InnerText;
            }
            return string.Empty;
        }

        protected PumpData Gpc2DcsPump(XmlNode gpcProduct)
        {
            System.Globalization.CultureInfo us = new System.Globalization.CultureInfo("EN-us");

            PumpData pumpData = new PumpData
                                    {
                                        Company = Resources.CompanyName,
                                        Model = GetNodeValue(gpcProduct, "Name"),
                                        OrderNumber = GetNodeValue(gpcProduct, "ProductNumber"),
                                        PN = GetNodeValue(gpcProduct, "NominalPressure/Value"),
                                        Serie = GetNodeValue(gpcProduct, "ProductGroupText"),
                                        Voltage = GetNodeValue(gpcProduct, "Voltage")
                                    };

            // The speed-control text is compared in lower case; when it is empty or unrecognised,
            // the series name decides, and any unknown series falls back to Low_Disp.
            switch (GetNodeValue(gpcProduct, "SpeedControl").ToLower())
            {
                case "any":
                    pumpData.ControlType = PumpControlType.Low_Disp;
                    break;
                case "variable speed":
                    pumpData.ControlType = PumpControlType.Dp_Var;
                    break;
                case "fixed speed":
                    pumpData.ControlType = PumpControlType.Constant;
                    break;
                default:
                    switch (pumpData.Serie)
                    {

                        case "UP, UPS (B) (N)":
                        case "UPS (B)":
                        case "GRUNDFOS COMFORT":
                            pumpData.ControlType = PumpControlType.Constant;
                            break;
                        case "MAGNA/UPE Serie 2000 (B)":
                            pumpData.ControlType = PumpControlType.Dp_Var;
                            break;
                        default:
                            pumpData.ControlType = PumpControlType.Low_Disp;
                            break;
                    }
                    break;
            }

            // minP starts as NaN so the first qualifying head sets it, while maxP starts at 0 so
            // negative heads never raise it.
            double minP = double.NaN;
            double maxP = 0;
            // Levels
            XmlNodeList xmlLevels = gpcProduct.SelectNodes("CurveSet/Curve");
            foreach (XmlNode xmlLevel in xmlLevels)
            {
                PumpLevel level = new PumpLevel();
                XmlNode xmlHeader = xmlLevel.SelectSingleNode("CurveHeader");
                level.ID = GetNodeValue(xmlHeader, "Step");
                level.RPM = int.Parse(GetNodeValue(xmlHeader, "RPM"), us);
                level.MinVolume = (double.Parse(GetNodeValue(xmlHeader, "QMin/Value"), us) * 1000);
                level.MaxVolume = (double.Parse(GetNodeValue(xmlHeader, "QMax/Value"), us) * 1000);
                XmlNodeList xmlPoints = xmlLevel.SelectNodes("CurvePoint");
                for (int i = 0; i < xmlPoints.Count; i++)
                {
                    XmlNode xmlPoint = xmlPoints[i];
                    // The multipliers undo the request scaling; P1 is optional and a missing value
                    // gives a power of 0.
                    double qv = double.Parse(GetNodeValue(xmlPoint, "Q/Value"), us) * 1000;
                    double hv = double.Parse(GetNodeValue(xmlPoint, "H/Value"), us) * 100;
                    string sPv = GetNodeValue(xmlPoint, "P1/Value");
                    double pv = 0;
                    if (sPv != string.Empty)
                    {
                        pv = double.Parse(sPv, us) * 1000;
                    }
                    // Only the first point of each curve with a non-negative head counts toward
                    // the minimum; curves starting at 400 and 250 give MinP 250, and if no curve
                    // qualifies MinP stays NaN.
                    if (i == 0 && hv >= 0)
                    {
                        if (double.IsNaN(minP) || hv < minP)
                        {
                            minP = hv;
                        }
                    }
                    if (hv > maxP)
                    {
                        maxP = hv;
                    }
                    level.Curve.Add(new PumpCurveItem(qv, hv, pv));
                }
                pumpData.Levels.Add(level);
            }
            pumpData.MinP = minP;
            pumpData.MaxP = maxP;

            // PrepareData runs after all levels and both bounds are filled in; RatedLevel is
            // assigned afterwards from SelectedSpeedStep.
            pumpData.PrepareData();
            pumpData.RatedLevel = GetNodeValue(gpcProduct, "SelectedSpeedStep");

            // A product with no curves shows a message and returns null, so FindPumps stores null
            // on the item.
            if (pumpData.Levels.Count == 0)
            {
                MessageBox.Show(Resources.Message_InvalidPump, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return null;
            }

            return pumpData;
        }

        #endregion

        #region Options

        /// <summary>
        /// The file lives in the machine-wide application data folder, so every user of the machine
        /// shares one program path.
        /// </summary>
        private string OptionFile
        {
            get
            {
                return
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                 Path.Combine("Talrovel", "DCS", "GPC", "GPC_Options.xml"));
            }
        }

        /// <summary>
        /// Returns an empty string when the file or its ProgramPath node is missing, which Init
        /// treats as unavailable.
        /// </summary>
        public string GetGpcPath()
        {
            string path = string.Empty;
            if (File.Exists(OptionFile))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(OptionFile);
                XmlNode xmlPath = doc.SelectSingleNode("GPCOptions/ProgramPath");
                if (xmlPath != null)
                {
                    path = xmlPath.InnerText;
                }
            }
            return path;
        }

        public void SetGpcPath(string path)
        {
            // The folder is created before saving because doc.Save does not create missing
            // directories.
            string dir = Path.GetDirectoryName(OptionFile);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // An existing file is loaded so its other content is kept; otherwise a skeleton with
            // an empty ProgramPath is created.
            if (File.Exists(OptionFile))
            {
                doc.Load(OptionFile);
            }
            else
            {
                doc.LoadXml("<?xml version=\"1.0\"?>" +
                            "<GPCOptions><ProgramPath/></GPCOptions>");
            }
            XmlNode xmlPath = doc.SelectSingleNode("GPCOptions/ProgramPath");
            // If an existing file lacks ProgramPath, the path is not stored, yet the file is still
            // saved.
            if (xmlPath != null)
            {
                xmlPath.InnerText = path;
            }
            doc.Save(OptionFile);
        }

        /// <summary>
        /// Acts only when no options file exists; answering No writes an empty path, so the file
        /// then exists and the question is not asked again.
        /// </summary>
        public void Setup()
        {
            if (!File.Exists(OptionFile))
            {
                if (
                    MessageBox.Show(Resources.ConfigQuestion, Resources.Attention, MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Options();
                }
                else
                {
                    SetGpcPath(string.Empty);
                }
            }
        }

        #endregion

        public bool HasOptions
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The dialog result is ignored because the OK handler saves the path itself; Init runs
        /// either way to refresh the cached path and availability.
        /// </summary>
        public void Options()
        {
            using(DlgOptions dlg = new DlgOptions(this))
            {
                dlg.ShowDialog();
            }
            Init();
        }

        #region IPumpSizingApplication Member

        public bool IsAvailable
        {
            get
            {
                return _gpcAvailable;
            }
        }

        public bool IsAutomaticSizingAvailable
        {
            get
            {
                return false;
            }
        }

        #endregion
    }
}
