// Stand-in for Talrovel.Interface.DPNI.IDPNIPipeData (the Talrovel calculation program is not in this repository):
// the pipe data handed to the program's calculation: its graphic objects and their connections.
using System.Collections.Generic;

namespace Talrovel.Interface.DPNI
{
    /// <summary>
    /// The pipe data of a calculation.
    /// </summary>
    public interface IDPNIPipeData
    {
        /// <summary>
        /// The pipe data's id.
        /// </summary>
        string ID { get; }

        /// <summary>
        /// The graphic objects (symbols, pipes) inserted.
        /// </summary>
        List<GraphicObject> GraphicObjects { get; }

        /// <summary>
        /// The connections of the inserted objects.
        /// </summary>
        List<Connection> Connections { get; }
    }

    /// <summary>
    /// Pipe data held in memory.
    /// </summary>
    public class DpniPipeData : IDPNIPipeData
    {
        private readonly List<GraphicObject> _graphicObjects = new List<GraphicObject>();
        private readonly List<Connection> _connections = new List<Connection>();

        public DpniPipeData(string id)
        {
            ID = id;
        }

        public string ID { get; private set; }

        public List<GraphicObject> GraphicObjects
        {
            get { return _graphicObjects; }
        }

        public List<Connection> Connections
        {
            get { return _connections; }
        }
    }
}
