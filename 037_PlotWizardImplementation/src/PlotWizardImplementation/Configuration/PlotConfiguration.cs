using System.Runtime.Serialization;

namespace ZalroZo.CadEditor.PlotWizard.Configuration
{
    /// <summary>
    /// Saved to the user's repository after each wizard plot; only the [DataMember] properties are
    /// kept.
    /// </summary>
    [DataContract]
    public class PlotConfiguration
    {
        /// <summary>
        /// True once a wizard plot has been saved; SmartPlotCommand then reuses PlotModel without
        /// asking.
        /// </summary>
        [DataMember]
        public bool IsAlreadyPrintedByWizard { get; set; }

        /// <summary>
        /// What the wizard set for the last plot.
        /// </summary>
        [DataMember]
        public PlotModel PlotModel { get; set; }
    }
}
