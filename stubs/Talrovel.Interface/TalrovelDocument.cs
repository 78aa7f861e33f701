// Stand-in for the document of the Talrovel calculation program (not in this repository): its model and the model's
// current snapshot hold what is put into them; the stand-in calculates nothing.
using System.Collections.Generic;

namespace Talrovel.Interface
{
    /// <summary>
    /// The calculation document of the Talrovel program.
    /// </summary>
    public class TalrovelDocument
    {
        private readonly TalrovelModel _model = new TalrovelModel();

        /// <summary>
        /// The document's model.
        /// </summary>
        public TalrovelModel Model
        {
            get { return _model; }
        }
    }

    /// <summary>
    /// The model of a calculation document.
    /// </summary>
    public class TalrovelModel
    {
        private readonly List<object> _currentSnapshot = new List<object>();

        /// <summary>
        /// The entries changed since the last snapshot update.
        /// </summary>
        public List<object> CurrentSnapshot
        {
            get { return _currentSnapshot; }
        }
    }
}
