using System.Runtime.Serialization;

namespace ZalroZo.CadEditor.PlotWizard.Configuration
{
    [DataContract]
    public class PlotConfiguration
    {
        [DataMember]
        public bool IsAlreadyPrintedByWizard { get; set; }
    }
}
