// Stand-in for Talrovel.Interface.DPNI.Connection (the Talrovel calculation program is not in this repository): a
// connection point of a graphic object; holds what is set on it.
namespace Talrovel.Interface.DPNI
{
    /// <summary>
    /// The flow direction of a connection.
    /// </summary>
    public enum ConnectionDirection
    {
        CD_NONE
    }

    /// <summary>
    /// A connection point of a graphic object.
    /// </summary>
    public class Connection
    {
        private readonly Position3D _position = new Position3D();

        public Connection(IDPNIPipeData pipeData)
        {
            PipeData = pipeData;
        }

        /// <summary>
        /// The pipe data the connection was made for.
        /// </summary>
        public IDPNIPipeData PipeData { get; private set; }

        public string ID { get; set; }

        /// <summary>
        /// Whether the connection is to be connected.
        /// </summary>
        public bool Connect { get; set; }

        /// <summary>
        /// The connection type (e.g. "NEUTRAL").
        /// </summary>
        public string Type { get; set; }

        public ConnectionDirection Direction { get; set; }

        public ConnectionDirection DesiredDirection { get; set; }

        /// <summary>
        /// The connection's position.
        /// </summary>
        public Position3D Position
        {
            get { return _position; }
        }

        /// <summary>
        /// The layers the connection may connect to.
        /// </summary>
        public string Layers { get; set; }
    }

    /// <summary>
    /// A point of the pipe data.
    /// </summary>
    public class Position3D
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }
    }
}
