/*
 * Connects an external pump-selection program to IPumpSizingApplication. It keeps the program's
 * path in an XML options file under the common application data folder, and runs the program once
 * per sizing item to attach parsed pump data. Setup fills the options file on first use, either
 * from a default install location or through the options dialog. Init re-reads that path and sets
 * the availability flag, so it must run after any path change; Options does this itself. FindPumps
 * passes each item's flow and head as arguments, waits for the process to exit, then parses and
 * deletes the XML result file from the temp folder.
 */
namespace Talrovel.SimulationBase.QUICKSELECT
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Xml;

    using Talrovel.SimulationBase.Pumps.Pumps;
    using Talrovel.SimulationBase.Pumps.Sizing;
    using Talrovel.SimulationBase.QUICKSELECT.Properties;

    public class QUICKSELECT : IPumpSizingApplication
    {
        /// <summary>
        /// true if the QUICKSELECT application is available, otherwise false.
        /// </summary>
        private bool QUICKSELECTAvailable;

        /// <summary>
        /// Clears availability first, so a removed program reports unavailable. Only a non-empty
        /// path naming an existing file sets it to true.
        /// </summary>
        public void Init()
        {
            this.QUICKSELECTAvailable = false;
            this.ApplicationPath      = this.GetQUICKSELECTPath();
            if (this.ApplicationPath == string.Empty) return;
            if (!File.Exists(this.ApplicationPath)) return;
            this.QUICKSELECTAvailable = true;
        }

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

        /// <summary>
        /// Wraps the single item in a list so it takes the same launch-and-parse path as FindPumps.
        /// </summary>
        public void FindPump(PumpSizingItem item, SizingMode mode)
        {
            var lItem = new List<PumpSizingItem>();
            lItem.Add(item);
            this.FindPumps(lItem, mode);
        }

        public void FindPumps(IEnumerable<PumpSizingItem> items, SizingMode mode)
        {
            string tempFile;
            foreach (var item in items)
            {
                // The result is read from this fixed name in the temp folder and deleted after
                // each read, so a later item does not pick up an earlier result.
                tempFile           = Path.Combine(Path.GetTempPath(), "pumpselection.xml");
                // Invariant culture keeps a decimal point in any locale; for example Q = 2500 and
                // H = 450 give "-vfr 2.50 -lop 4.50".
                var pumpParameters = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "-vfr {0:0.00} -lop {1:0.00} -Application 1066 -FrozenDutyPoint 1 -disable-search-button 1", item.Q / 1000d,
                    item.H / 100d);
                var startInfo = new ProcessStartInfo(this.ApplicationPath, pumpParameters);
                // Blocks until the program exits, so items run one after another. If no result
                // file exists afterwards, item.PumpData is left unchanged.
                Process.Start(startInfo).WaitForExit();

                if (File.Exists(tempFile))
                {
                    item.PumpData = this.LoadWiloPumpFromFile(tempFile);
                    File.Delete(tempFile);
                }
            }
        }

        private PumpData LoadWiloPumpFromFile(string filename)
        {
            var doc = new XmlDocument();
            // With no resolver, external resources referenced by the file are not fetched while
            // loading.
            doc.XmlResolver = null;
            doc.Load(filename);
            // Selects the root element named pump; FromNode throws if it is absent.
            var node = doc.SelectSingleNode("pump");
            return this.FromNode(node);
        }

        /// <summary>
        /// Parses with en-US culture, so numbers must use a decimal point. A missing required
        /// attribute or child element throws instead of yielding partial data.
        /// </summary>
        private PumpData FromNode(XmlNode node)
        {
            var lReturn = new PumpData();
            var culture = new System.Globalization.CultureInfo("EN-us");
            var pump    = node;
            lReturn.Company     = pump.Attributes["company"].Value;
            lReturn.Model       = pump.Attributes["model"].Value;
            lReturn.OrderNumber = pump.SelectSingleNode("ordernumber").InnerText;
            lReturn.Serie       = pump.SelectSingleNode("serie").InnerText;
            lReturn.PN          = pump.SelectSingleNode("pn").InnerText;
            lReturn.Voltage     = pump.SelectSingleNode("voltage").InnerText;
            // Case-insensitive match against the enum names; unknown text throws.
            lReturn.ControlType = (PumpControlType) Enum.Parse(typeof (PumpControlType),
                pump.SelectSingleNode("controltype").InnerText, true);
            lReturn.MinP = double.Parse(pump.SelectSingleNode("pmin").InnerText, culture);
            lReturn.MaxP = double.Parse(pump.SelectSingleNode("pmax").InnerText, culture);
            // NaN marks "not yet set" for the minimum, while the maximum starts at 0, so negative
            // pressures never raise it.
            double minP = double.NaN;
            double maxP = 0.0;
            foreach (XmlNode levelNode in pump.SelectNodes("levels/level"))
            {
                var level = new PumpLevel { ID = levelNode.Attributes["id"].Value, RPM = int.Parse(levelNode.Attributes["rpm"].Value, culture) };
                // The active flag is compared ignoring case; if several levels are active, the
                // last one becomes RatedLevel.
                if ((levelNode.Attributes["active"] != null) && (string.Compare(levelNode.Attributes["active"].Value, "true", true) == 0))
                {
                    lReturn.RatedLevel = level.ID;
                }
                var minValue = double.NaN;
                var maxValue = 0.0;
                var later    = level;
                var ponits   = levelNode.SelectNodes("point");
                for (int i = 0; i < ponits.Count; i++)
                {
                    var point = ponits[i];
                    // Scales the file values up, reversing the division in FindPumps; p = "4.5"
                    // becomes 450 and v = "2.5" becomes 2500.
                    var p     = double.Parse(point.Attributes["p"].Value, culture)*100;
                    var v     = double.Parse(point.Attributes["v"].Value, culture)*1000;
                    var p1    = 0.0;
                    if (point.Attributes["p1"] != null)
                    {
                        p1 = double.Parse(point.Attributes["p1"].Value, culture);
                    }
                    later.Curve.Add(new PumpCurveItem(v, p, p1));
                    // Only the first point of each level feeds the pump minimum, and only if it is
                    // non-negative; the result is the smallest such first point across all levels.
                    if ((i == 0) && (p >= 0.0))
                    {
                        if (double.IsNaN(minP) || (p < minP))
                        {
                            minP = p;
                        }
                    }
                    if (p > maxP)
                    {
                        maxP = p;
                    }
                    // The volume range is kept per level; a level with no points keeps MinVolume
                    // NaN and MaxVolume 0.
                    if (double.IsNaN(minValue) || (v < minValue))
                    {
                        minValue = v;
                    }
                    if (v > maxValue)
                    {
                        maxValue = v;
                    }
                }
                later.MinVolume = minValue;
                later.MaxVolume = maxValue;
                lReturn.Levels.Add(later);
            }
            // The values gathered from the points replace the pmin and pmax read earlier. MinP
            // stays NaN if no level had a usable first point.
            lReturn.MinP = minP;
            lReturn.MaxP = maxP;
            lReturn.PrepareData();
            return lReturn;
        }

        /// <summary>
        /// Returns an empty string when the options file or its ProgramPath node is missing, and
        /// Init treats that as unavailable.
        /// </summary>
        public string GetQUICKSELECTPath()
        {
            var lReturn = string.Empty;
            if (File.Exists(this.OptionFile))
            {
                var doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(this.OptionFile);
                var lPath = doc.SelectSingleNode("QUICKSELECTOptions/ProgramPath");
                if (lPath != null)
                {
                    lReturn = lPath.InnerText;
                }
            }
            return lReturn;
        }

        public void SetQUICKSELECTPath(string path)
        {
            // Creates the folder first, because Save fails when the target directory does not
            // exist.
            var dir = Path.GetDirectoryName(this.OptionFile);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            var doc = new XmlDocument();
            doc.XmlResolver = null;
            // Loading an existing file keeps its other content; otherwise a minimal skeleton is
            // used. If an existing file lacks ProgramPath, it is saved back without the path.
            if (File.Exists(this.OptionFile))
            {
                doc.Load(this.OptionFile);
            }
            else
            {
                doc.LoadXml("<?xml version=\"1.0\"?><QUICKSELECTOptions><ProgramPath/></QUICKSELECTOptions>");
            }
            var lPath = doc.SelectSingleNode("QUICKSELECTOptions/ProgramPath");
            if (lPath != null)
            {
                lPath.InnerText = path;
            }
            doc.Save(this.OptionFile);
        }

        /// <summary>
        /// Queries if the pump sizing application QUICKSELECT is installed on this machine.
        /// If not, the end user is asked for the location of the QUICKSELECT program.
        /// </summary>
        public void Setup()
        {
            // Runs only while no options file exists. The default-path and "No" branches both
            // write the file, which stops later prompts; cancelling the dialog writes nothing, so
            // the question returns next time.
            if (!File.Exists(this.OptionFile))
            {
                var defaultFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Wilo\Wilo Quick-Select\Wilo Quick-Select.exe");
                if (File.Exists(defaultFile))
                {
                    this.SetQUICKSELECTPath(defaultFile);
                    return;
                }
                if (System.Windows.Forms.MessageBox.Show(Resources.ConfigQuestion, Resources.Attention,
                        System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) ==
                    System.Windows.Forms.DialogResult.Yes)
                {
                    // Options also runs Init after the dialog closes.
                    this.Options();
                }
                else
                    this.SetQUICKSELECTPath(string.Empty);
            }
        }

        public bool HasOptions
        {
            get
            {
                return true;
            }
        }

        public void Options()
        {
            // The dialog is modal and disposed after it closes; Init then runs whether OK or
            // Cancel was chosen.
            using (var lDlg = new DlgOptions(this))
            {
                lDlg.ShowDialog();
            }
            this.Init();
        }

        public bool IsAvailable
        {
            get
            {
                return this.QUICKSELECTAvailable;
            }
        }

        public bool IsAutomaticSizingAvailable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Set only by Init; FindPumps launches whatever it holds, so it stays empty until Init has
        /// run.
        /// </summary>
        private string ApplicationPath = string.Empty;

        /// <summary>
        /// A single machine-wide file shared by all users, with its path rebuilt on each access.
        /// </summary>
        private string OptionFile
        {
            get
            {
                return Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    Path.Combine("Talrovel", "DCS", "QUICKSELECT", "QUICKSELECT_Options.xml"));
            }
        }
    }
}
