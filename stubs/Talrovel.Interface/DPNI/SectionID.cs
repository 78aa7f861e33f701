// Stand-in for Talrovel.Interface.DPNI.SectionID (the Talrovel calculation program is not in this repository): the
// record the program stores per pipe section of a DPNI object in the user's data: the handle of the section's figure.
namespace Talrovel.Interface.DPNI
{
    /// <summary>
    /// The handle of the figure of a pipe section.
    /// </summary>
    public class SectionID
    {
        public string SectionHandle { get; set; }
    }
}
