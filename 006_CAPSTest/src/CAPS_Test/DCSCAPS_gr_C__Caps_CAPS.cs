/*
 * Sizes pumps by running an external program through XML files. Init reads the program path from a
 * shared options file, and the component counts as available only if that file exists. Each
 * request is written to a temporary XML file, the program is started with /in and /out paths, and
 * the call blocks until it exits. The response is then read back, and its first Product element is
 * mapped into PumpData by CAPS2DCSPump. Flow and head are divided by 1000 and 100 on the way out
 * and multiplied back on the way in. Init must run before any search so that ApplicationPath is
 * set.
 */
namespace Talrovel.SimulationBase.CAPS
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Xml;
	using System.Windows.Forms;
	using Talrovel.SimulationBase.Pumps.Pumps;
	using Talrovel.SimulationBase.Pumps.Sizing;
	using Talrovel.SimulationBase.CAPS.Properties;
	using System.Diagnostics;

public class CAPS : Talrovel.SimulationBase.Pumps.Sizing.IPumpSizingApplication
{
    /// <summary>
    /// Executable started for every request. It stays empty until Init reads it from the options
    /// file.
    /// </summary>
    private string ApplicationPath = string.Empty;
    /// <summary>
    /// Set to true only when the configured path is non-empty and points to an existing file at the
    /// moment Init runs.
    /// </summary>
    private bool CAPSAvailable;

    /// <summary>
    /// Resets availability first, so a path that was valid earlier but has since vanished reports
    /// unavailable. Options calls this again after the dialog closes.
    /// </summary>
    public void Init()
    {
        this.CAPSAvailable = false;
        this.ApplicationPath = this.GetCAPSPath();
        if (this.ApplicationPath == string.Empty)
        {
            return;
        }
        if (File.Exists(this.ApplicationPath))
        {
            this.CAPSAvailable = true;
        }
    }

    public string Name
    {
        get
        {
            return Resources.NAME;
        }
    }

    public System.Drawing.Bitmap Logo
    {
        get
        {
            return Resources.Logo;
        }
    }
    /// <summary>
    /// Wraps the single item in a list so it shares the FindPumps code path. The result arrives in
    /// item.PumpData.
    /// </summary>
    public void FindPump(PumpSizingItem item, SizingMode mode)
    {
        List<PumpSizingItem> items = new List<PumpSizingItem>();
        items.Add(item);
        this.FindPumps(items, mode);
    }

    /// <summary>
    /// Handles items one after another, each with its own blocking process run. It returns nothing.
    /// On an Error response, or when no output file appears, item.PumpData is left as it was.
    /// </summary>
    public void FindPumps(IEnumerable<PumpSizingItem> items, SizingMode mode)
    {
        foreach (PumpSizingItem item in items)
        {
            // Each item gets two GUID-named temporary files, one for the request and one for the
            // response, so repeated runs do not reuse a file name.
            string path = Path.Combine(Path.GetTempPath(), string.Format("{0}.xml", Guid.NewGuid().ToString()));
            string str5 = Path.Combine(Path.GetTempPath(), string.Format("{0}.xml", Guid.NewGuid().ToString()));
            // The mode enum is passed as its integer value. The paths are quoted so a temporary
            // folder containing spaces stays a single argument.
            string arguments = string.Format("/xmlmode:{0} /in:\"{1}\" /out:\"{2}\"", (int) mode, path, str5);
            XmlDocument document = new XmlDocument();
            document.LoadXml(@"<?xml version=""1.0"" encoding=""iso-8859-1"" standalone=""yes""?><CAPSRequest/>");
            // A fixed culture keeps the decimal separator a point whatever the user's locale,
            // because the response is parsed with the same culture.
            CultureInfo provider = new CultureInfo("EN-us");
            XmlNode newChild = document.CreateElement("SizingRequest");
            document.DocumentElement.AppendChild(newChild);
            XmlNode node = document.CreateElement("Application");
            node.InnerText = "Heating";
            newChild.AppendChild(node);
            XmlNode node2 = document.CreateElement("Language");
            node2.InnerText = "DEU";
            newChild.AppendChild(node2);
            XmlNode node3 = document.CreateElement("UnitSystem");
            node3.InnerText = "UC_Default_Units";
            newChild.AppendChild(node3);
            XmlNode node4 = document.CreateElement("Flow");
            // Scaled down for the request: a Q of 2500 is written as 2.5, and an H of 450 (next
            // element) as 4.5.
            node4.InnerText = (item.Q / 1000.0).ToString(provider);
            newChild.AppendChild(node4);
            XmlNode newChild2 = document.CreateElement("Head");
            newChild2.InnerText = (item.H / 100.0).ToString(provider);
            newChild.AppendChild(newChild2);
            XmlNode node6 = document.CreateElement("Frequency");
            node6.InnerText = "50";
            newChild.AppendChild(node6);
            XmlNode node7 = document.CreateElement("PumpedLiquid");
            node7.InnerText = "1";
            newChild.AppendChild(node7);
            XmlNode node8 = document.CreateElement("CurveSetWanted");
            node8.InnerText = "true";
            newChild.AppendChild(node8);
            // The request has to be on disk before the process starts, because the program reads
            // it from the /in path.
            document.Save(path);
            ProcessStartInfo info = new ProcessStartInfo(this.ApplicationPath, arguments);
            // Blocks the calling thread until the program exits. The output file is only read
            // after that.
            Process.Start(info).WaitForExit();
            File.Delete(path);
            if (File.Exists(str5))
            {
                XmlDocument document2 = new XmlDocument();
                document2.Load(str5);
                // An Error element takes precedence. The message is shown and no product is read.
                XmlNode node9 = document2.SelectSingleNode("CAPSResponse/CAPSOutput/Error");
                if (node9 != null)
                {
                    MessageBox.Show(node9.InnerText, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    XmlNode node10 = document2.SelectSingleNode("CAPSResponse/CAPSOutput/ProductSet/Product");
                    if (node10 != null)
                    {
                        // Only the first Product is used. CAPS2DCSPump returns null for a product
                        // without curves, so item.PumpData can still end up null here.
                        item.PumpData = this.CAPS2DCSPump(node10);
                    }
                    else
                    {
                        item.PumpData = null;
                    }
                }
                // The response file is deleted only after it has been parsed. If it was never
                // created, nothing is deleted.
                System.IO.File.Delete(str5);
            }
        }
    }

    /// <summary>
    /// Follows the same file and process round trip as FindPumps, but sends a ProductRequest and
    /// always uses mode 0. It returns null on an error response, a missing output file, no Product
    /// element, or a product with no curves.
    /// </summary>
    public PumpData FindPumpByOrderNumber(string ordernumber)
    {
        string path = Path.Combine(Path.GetTempPath(), string.Format("{0}.xml", Guid.NewGuid().ToString()));
        string str2 = Path.Combine(Path.GetTempPath(), string.Format("{0}.xml", Guid.NewGuid().ToString()));
        string arguments = string.Format("/xmlmode:0 /in:\"{0}\" /out:\"{1}\"", path, str2);
        XmlDocument document = new XmlDocument();
        document.LoadXml(@"<?xml version=""1.0"" encoding=""iso-8859-1"" standalone=""yes""?><CAPSRequest/>");
        XmlNode newChild = document.CreateElement("ProductRequest");
        document.DocumentElement.AppendChild(newChild);
        XmlNode node2 = document.CreateElement("UnitSystem");
        node2.InnerText = "UC_Default_Units";
        newChild.AppendChild(node2);
        XmlNode node3 = document.CreateElement("Frequency");
        node3.InnerText = "50";
        newChild.AppendChild(node3);
        XmlNode node4 = document.CreateElement("ProductNumber");
        node4.InnerText = ordernumber;
        newChild.AppendChild(node4);
        XmlNode node5 = document.CreateElement("CurveSetWanted");
        node5.InnerText = "true";
        newChild.AppendChild(node5);
        document.Save(path);
        ProcessStartInfo info = new ProcessStartInfo(this.ApplicationPath, arguments);
        Process.Start(info).WaitForExit();
        File.Delete(path);
        PumpData data = null;
        if (File.Exists(str2))
        {
            XmlDocument document2 = new XmlDocument();
            document2.Load(str2);
            XmlNode node6 = document2.SelectSingleNode("CAPSResponse/CAPSOutput/Error");
            if (node6 != null)
            {
                MessageBox.Show(node6.InnerText, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                XmlNode node7 = document2.SelectSingleNode("CAPSResponse/CAPSOutput/ProductSet/Product");
                if (node7 != null)
                {
                    data = this.CAPS2DCSPump(node7);
                }
            }
            System.IO.File.Delete(str2);
        }
        return data;
    }

    /// <summary>
    /// Returns an empty string when the XPath matches nothing. Callers pass required numbers such
    /// as RPM or QMin straight to Parse, so an empty value makes that Parse throw; only P1 is
    /// checked for empty first.
    /// </summary>
    private string GetNodeValue(XmlNode node, string nodemname)
    {
        XmlNode node2 = node.SelectSingleNode(nodemname);
        if (node2 != null)
        {
            return node2.InnerText;
        }
        return string.Empty;
    }

    /// <summary>
    /// Reverses the request scaling: Q and P1 are multiplied by 1000 and H by 100. Along the way it
    /// collects one PumpLevel per Curve element and the head limits MinP and MaxP.
    /// </summary>
    protected PumpData CAPS2DCSPump(XmlNode CAPSProduct)
    {
        CultureInfo provider = new CultureInfo("EN-us");
        PumpData data = new PumpData();
        data.Company = Resources.CompanyName;
        data.Model = this.GetNodeValue(CAPSProduct, "Name");
        data.OrderNumber = this.GetNodeValue(CAPSProduct, "ProductNumber");
        data.PN = this.GetNodeValue(CAPSProduct, "NominalPressure/Value");
        data.Serie = this.GetNodeValue(CAPSProduct, "ProductGroupText");
        data.Voltage = this.GetNodeValue(CAPSProduct, "Voltage");
        // Lowercased so the three speed-control texts match regardless of case. A missing or
        // unknown value falls through to a lookup on the series text, which defaults to Any.
        string str = this.GetNodeValue(CAPSProduct, "SpeedControl").ToLower();
        switch (str)
        {
            case "any":
                data.ControlType = PumpControlType.Any;
                break;
            case "variable speed":
                data.ControlType = PumpControlType.VariableSpeed;
                break;
            case "fixed speed":
                data.ControlType = PumpControlType.FixedSpeed;
                break;
            default:
                switch (data.Serie)
                {
                    case "UP, UPS (B) (N)":
                    case "UPS (B)":
                    case "GRUNDFOS COMFORT":
                        data.ControlType = PumpControlType.FixedSpeed;
                        break;
                    case "MAGNA/UPE Serie 2000 (B)":
                        data.ControlType = PumpControlType.VariableSpeed;
                        break;
                    default:
                        data.ControlType = PumpControlType.Any;
                        break;
                }
                break;
        }
        // MinP starts as NaN so the first qualifying head always replaces it. MaxP starts at 0, so
        // negative heads never become the maximum.
        double num = double.NaN;
        double num2 = 0.0;

        foreach (XmlNode node2 in CAPSProduct.SelectNodes("CurveSet/Curve"))
        {
            PumpLevel item = new PumpLevel();
            XmlNode node3 = node2.SelectSingleNode("CurveHeader");
            item.ID = this.GetNodeValue(node3, "Step");
            item.RPM = int.Parse(this.GetNodeValue(node3, "RPM"), provider);
            item.MinVolume = double.Parse(this.GetNodeValue(node3, "QMin/Value"), provider) * 1000.0;
            item.MaxVolume = double.Parse(this.GetNodeValue(node3, "QMax/Value"), provider) * 1000.0;
            XmlNodeList list = node2.SelectNodes("CurvePoint");
            for (int i = 0; i < list.Count; i++)
            {
                XmlNode node6 = list[i];
                double num4 = double.Parse(this.GetNodeValue(node6, "Q/Value"), provider) * 1000.0;
                double num5 = double.Parse(this.GetNodeValue(node6, "H/Value"), provider) * 100.0;
                string s = this.GetNodeValue(node6, "P1/Value");
                double num6 = 0.0;
                // P1 is optional. When it is absent, the point's power stays 0.
                if (s != string.Empty)
                {
                    num6 = double.Parse(s, provider) * 1000.0;
                }
                // MinP considers only the first point of each curve, if that head is non-negative,
                // and keeps the smallest. Example: curves whose points have heads 6.0, 5.0 and
                // 4.5, 3.0 scale to 600, 500 and 450, 300, giving MinP 450 and MaxP 600.
                if (((i == 0) && (num5 >= 0.0)) && (double.IsNaN(num) || (num5 < num)))
                {
                    num = num5;
                }
                if (num5 > num2)
                {
                    num2 = num5;
                }
                item.Curve.Add(new PumpCurveItem(num4, num5, num6));
            }
            data.Levels.Add(item);
        }
        data.MinP = num;
        data.MaxP = num2;
        // Called only after every level and both head limits are filled in. RatedLevel is assigned
        // afterwards.
        data.PrepareData();
        data.RatedLevel = this.GetNodeValue(CAPSProduct, "SelectedSpeedStep");
        // A product without any CurveSet/Curve is rejected with a message, and null is returned
        // even though its fields were filled.
        if (data.Levels.Count == 0)
        {
            MessageBox.Show(Resources.Message_InvalidPump, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return null;
        }
        return data;
    }

    /// <summary>
    /// A fixed file under the all-users application data folder. It is read by GetCAPSPath and
    /// written by SetCAPSPath.
    /// </summary>
    private string OptionFile
    {
        get
        {
            return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Talrovel\\DCS\\CAPS\\CAPS_Options.xml");
        }
    }

    /// <summary>
    /// Returns an empty string when either the file or its ProgramPath node is missing. Init treats
    /// an empty result as unavailable.
    /// </summary>
    public string GetCAPSPath()
    {
        string innerText = string.Empty;
        if (System.IO.File.Exists(this.OptionFile))
        {
            XmlDocument document = new XmlDocument();
            document.Load(this.OptionFile);
            XmlNode node = document.SelectSingleNode("CAPSOptions/ProgramPath");
            if (node != null)
            {
                innerText = node.InnerText;
            }
        }
        return innerText;
    }

    /// <summary>
    /// Creates the folder if needed, then loads the existing file or starts from a skeleton
    /// containing an empty ProgramPath. If an existing file lacks that node, the path is not
    /// stored, but the file is still saved.
    /// </summary>
    public void SetCAPSPath(string path)
    {
        string directoryName = System.IO.Path.GetDirectoryName(this.OptionFile);
        if (!System.IO.Directory.Exists(directoryName))
        {
            System.IO.Directory.CreateDirectory(directoryName);
        }
        XmlDocument document = new XmlDocument();
        if (System.IO.File.Exists(this.OptionFile))
        {
            document.Load(this.OptionFile);
        }
        else
        {
            document.LoadXml(@"<?xml version=""1.0""?><CAPSOptions><ProgramPath/></CAPSOptions>");
        }
        XmlNode node = document.SelectSingleNode("CAPSOptions/ProgramPath");
        if (node != null)
        {
            node.InnerText = path;
        }
        document.Save(this.OptionFile);
    }

    public void Setup()
    {
    }

    public bool HasOptions
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Init runs after the dialog closes whether OK or Cancel was pressed, so availability always
    /// matches the saved options file.
    /// </summary>
    public void Options()
    {
        using (DlgOptions dialog = new DlgOptions(this))
        {
            dialog.ShowDialog();
        }
        this.Init();
    }

    public bool IsAutomaticSizingAvailable
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Reflects the result of the most recent Init and is false before the first call.
    /// </summary>
    public bool IsAvailable
    {
        get
        {
            return this.CAPSAvailable;
        }
    }
}
}
