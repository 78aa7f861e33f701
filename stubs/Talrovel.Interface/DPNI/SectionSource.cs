// Stand-in for Talrovel.Interface.DPNI.SectionSource (the Talrovel calculation program is not in this repository):
// the data of a pipe section as the section dialog edits it.
namespace Talrovel.Interface.DPNI
{
    /// <summary>
    /// The data of a pipe section.
    /// </summary>
    public class SectionSource
    {
        /// <summary>
        /// The DPNI object the section belongs to.
        /// </summary>
        public IDenDPNI Entity { get; set; }

        /// <summary>
        /// Writes the dialog's changes back to the program. The stand-in's dialogs change nothing, so there is
        /// nothing to write.
        /// </summary>
        public void SaveChanges()
        {
        }
    }
}
