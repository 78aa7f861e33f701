/*
 * Loads a DCS project from the first command-line argument or from a default file, runs the
 * simulation, then builds a single window by hand. A message list is docked at the bottom and a
 * scrolling white panel hosting the view fills the rest. The view shows the first boiler, if the
 * project has one.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Talrovel.SimulationBase;

namespace Talrovel.SimulationBase.Example
{
    /// <summary>
    /// Opens a DCS project file (default: Schule.dcs beside the program), runs the circulation simulation and shows
    /// the first boiler in DCSNETView, with the simulation's messages below it.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            // With no argument, the file is resolved against the program's start directory, not
            // the current working directory.
            string file = args.Length > 0 ? args[0] : Path.Combine(Application.StartupPath, "Schule.dcs");

            DCSData data = new DCSData();
            data.Load(file);
            // The simulation runs before any control exists, so Messages_Boiler, read below,
            // already holds its results.
            data.Simulation();

            Application.EnableVisualStyles();
            // The using block disposes the form once Application.Run returns after the window is
            // closed.
            using (Form form = new Form())
            {
                form.Text = string.Format("DCS - {0}", Path.GetFileName(file));
                form.ClientSize = new Size(640, 560);

                ListBox messages = new ListBox();
                messages.Dock = DockStyle.Bottom;
                messages.Height = 100;
                foreach (DCSMessage message in data.Messages_Boiler)
                    messages.Items.Add(message);
                if (messages.Items.Count == 0)
                    messages.Items.Add("-");

                Panel panel = new Panel();
                panel.Dock = DockStyle.Fill;
                panel.AutoScroll = true;
                panel.BackColor = Color.White;
                DCSNETView view = new DCSNETView();
                view.BackColor = Color.White;
                view.ShowHints = true;
                panel.Controls.Add(view);
                if (data.Boilers.Count > 0)
                    view.Boiler = data.Boilers[0];

                // The Fill panel is added before the Bottom list because WinForms docks the
                // last-added control first. The list's strip is reserved, and the panel takes what
                // remains; swapping the two adds would let the panel cover the list.
                form.Controls.Add(panel);
                form.Controls.Add(messages);
                Application.Run(form);
            }
        }
    }
}
