/*
 * Lets the user pick the plot device from the printers installed on this machine and keeps the
 * choice on the shared PlotModel, which Plot sends to unless the plot goes to a file.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;

namespace ZalroZo.CadEditor.PlotWizard.ViewModels
{
    /// <summary>
    /// The page choosing the printer or plotter.
    /// </summary>
    public class SetPlotDeviceViewModel : PlotWizardPageViewModel
    {
        public SetPlotDeviceViewModel(PlotModel plotModel)
            : base("Gerät", plotModel)
        {
        }

        /// <summary>
        /// The printers and plotters installed.
        /// </summary>
        public IEnumerable<string> Devices
        {
            // Read anew on every access, so printers installed meanwhile appear.
            get { return PrinterSettings.InstalledPrinters.Cast<string>(); }
        }

        public string Device
        {
            get { return PlotModel.Device; }
            set { PlotModel.Device = value; }
        }

        protected override string GetSummaryText()
        {
            // Null until a device is chosen.
            return Device;
        }
    }
}
