/*
 * Finds pump-sizing plug-ins and hands sizing requests to one of them. The Applications property
 * scans the DLLs next to this assembly once per PumpSizing instance, keeps those that reference
 * this assembly, creates every non-abstract exported type implementing IPumpSizingApplication,
 * calls Setup and then Init on it and caches the list. Measure keeps the plug-ins reporting
 * IsAvailable, asks the user through DlgPumpSizing when more than one remains and passes all items
 * to the chosen plug-in in a single FindPumps call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Talrovel.SimulationBase.Pumps.Sizing
{
    /// <summary>
    /// Findet die Pumpenauslegungs-Plug-ins (Assemblies neben Talrovel.SimulationBase, die IPumpSizingApplication
    /// implementieren) und übergibt ihnen die Auslegungsanfragen.
    /// </summary>
    public class PumpSizing
    {
        /// <summary>
        /// Null until Applications is first read.
        /// </summary>
        private List<IPumpSizingApplication> applications;

        /// <summary>
        /// Legt für die Anfragen Pumpen fest: mit dem einzigen verfügbaren Auslegungsprogramm oder mit dem,
        /// das der Anwender wählt.
        /// </summary>
        public void Measure(List<PumpSizingItem> items)
        {
            // An empty request returns before any DLL is scanned or loaded.
            if (items.Count == 0)
                return;

            List<IPumpSizingApplication> available = new List<IPumpSizingApplication>();
            foreach (IPumpSizingApplication application in Applications)
            {
                if (application.IsAvailable)
                    available.Add(application);
            }

            IPumpSizingApplication selected = null;
            // With one available plug-in no dialog is shown; with none, nothing happens.
            if (available.Count == 1)
                selected = available[0];
            else if (available.Count > 1)
            {
                using (DlgPumpSizing dlg = new DlgPumpSizing(available))
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                        selected = dlg.SelectedApplication;
                }
            }
            // Reached when the dialog was cancelled or nothing was available; no plug-in is called
            // then.
            if (selected == null)
                return;

            // Automatic mode is used whenever the plug-in offers it, otherwise manual.
            selected.FindPumps(items, selected.IsAutomaticSizingAvailable ? SizingMode.Automatic : SizingMode.Manual);
        }

        /// <summary>
        /// Die gefundenen Plug-ins, eingerichtet (Setup) und initialisiert (Init).
        /// </summary>
        private List<IPumpSizingApplication> Applications
        {
            get
            {
                if (applications == null)
                {
                    applications = new List<IPumpSizingApplication>();
                    // The name is compared case-insensitively in References.
                    string ownName = typeof(PumpSizing).Assembly.GetName().Name;
                    string dir = Path.GetDirectoryName(typeof(PumpSizing).Assembly.Location);
                    foreach (string file in Directory.GetFiles(dir, "*.dll"))
                    {
                        // The reflection-only check lets only DLLs that reference this assembly be
                        // fully loaded and have their code run; this assembly does not reference
                        // itself and is skipped.
                        if (!References(file, ownName))
                            continue;
                        foreach (Type type in Assembly.LoadFrom(file).GetExportedTypes())
                        {
                            if (!type.IsAbstract && typeof(IPumpSizingApplication).IsAssignableFrom(type))
                            {
                                // Needs a public parameterless constructor, otherwise Activator
                                // throws; Setup runs before Init so that a location asked for in
                                // Setup is there when Init searches.
                                IPumpSizingApplication application = (IPumpSizingApplication)Activator.CreateInstance(type);
                                application.Setup();
                                application.Init();
                                applications.Add(application);
                            }
                        }
                    }
                }
                return applications;
            }
        }

        /// <summary>
        /// Files that are not .NET assemblies or cannot be loaded count as not referencing.
        /// </summary>
        private static bool References(string file, string assemblyName)
        {
            try
            {
                foreach (AssemblyName reference in Assembly.ReflectionOnlyLoadFrom(file).GetReferencedAssemblies())
                {
                    if (string.Compare(reference.Name, assemblyName, true) == 0)
                        return true;
                }
            }
            catch (BadImageFormatException)
            {
            }
            catch (FileLoadException)
            {
            }
            return false;
        }
    }

    /// <summary>
    /// Auswahl des Pumpenauslegungsprogramms.
    /// </summary>
    internal class DlgPumpSizing : Form
    {
        private ListBox lbApplications;
        private Button btnOK;
        private Button btnCancel;

        public DlgPumpSizing(List<IPumpSizingApplication> applications)
        {
            InitializeComponent();
            foreach (IPumpSizingApplication application in applications)
                lbApplications.Items.Add(new ApplicationItem(application));
            // Needs at least one entry; Measure opens the dialog only with two or more.
            lbApplications.SelectedIndex = 0;
        }

        public IPumpSizingApplication SelectedApplication
        {
            get { return ((ApplicationItem)lbApplications.SelectedItem).Application; }
        }

        /// <summary>
        /// Wraps a plug-in so the list box shows its Name through ToString.
        /// </summary>
        private class ApplicationItem
        {
            public readonly IPumpSizingApplication Application;

            public ApplicationItem(IPumpSizingApplication application)
            {
                Application = application;
            }

            public override string ToString()
            {
                return Application.Name;
            }
        }

        /// <summary>
        /// Double-clicking an entry sets DialogResult to OK, which closes the modal dialog just as
        /// the OK button does.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbApplications = new ListBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            //
            // lbApplications
            //
            this.lbApplications.Location = new System.Drawing.Point(12, 12);
            this.lbApplications.Size = new System.Drawing.Size(260, 95);
            this.lbApplications.DoubleClick += (s, e) => { this.DialogResult = DialogResult.OK; };
            //
            // btnOK
            //
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(116, 118);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 118);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Abbrechen";
            //
            // DlgPumpSizing
            //
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 153);
            this.Controls.Add(this.lbApplications);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Pumpenauslegung mit";
            this.ResumeLayout(false);
        }
    }
}
