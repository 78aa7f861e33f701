// Stand-in for Talrovel.Interface.DPNI.GraphicObject (the Talrovel calculation program is not in this repository):
// a symbol or pipe of the pipe data; holds what is set on it.
using System.Collections.Generic;

namespace Talrovel.Interface.DPNI
{
    /// <summary>
    /// A graphic object (symbol, pipe, text) of the pipe data.
    /// </summary>
    public class GraphicObject
    {
        private readonly SymbolBounds _symbolBounds = new SymbolBounds();
        private readonly List<Representation> _representations = new List<Representation>();
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        /// <summary>
        /// A new object of the class <paramref name="cls"/> for <paramref name="pipeData"/>, with one (empty)
        /// representation.
        /// </summary>
        public GraphicObject(IDPNIPipeData pipeData, string cls)
        {
            PipeData = pipeData;
            Class = cls;
            _representations.Add(new Representation());
        }

        /// <summary>
        /// The pipe data the object was made for.
        /// </summary>
        public IDPNIPipeData PipeData { get; private set; }

        /// <summary>
        /// The object's class (e.g. component, pipe).
        /// </summary>
        public string Class { get; private set; }

        public string ID { get; set; }

        public int EntityId { get; set; }

        /// <summary>
        /// The parent object's id, or <c>null</c>.
        /// </summary>
        public int? Parent { get; set; }

        public string PipeDataId { get; set; }

        public string Group { get; set; }

        public string Layer { get; set; }

        public string SymbolGroup { get; set; }

        public string Symbol { get; set; }

        /// <summary>
        /// Position, size and rotation of the object's symbol.
        /// </summary>
        public SymbolBounds SymbolBounds
        {
            get { return _symbolBounds; }
        }

        /// <summary>
        /// The object's representations; each holds its connections.
        /// </summary>
        public List<Representation> Representations
        {
            get { return _representations; }
        }

        /// <summary>
        /// The object's values by name: those handed to the calculation and those it calculated.
        /// </summary>
        public Dictionary<string, string> Values
        {
            get { return _values; }
        }
    }

    /// <summary>
    /// Position, size and rotation of a symbol.
    /// </summary>
    public class SymbolBounds
    {
        public double OffsetX { get; set; }

        public double OffsetY { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        /// <summary>
        /// Rotation in radians.
        /// </summary>
        public double Rotation { get; set; }
    }

    /// <summary>
    /// A representation of a graphic object.
    /// </summary>
    public class Representation
    {
        private readonly List<Connection> _connections = new List<Connection>();

        /// <summary>
        /// The connection points of this representation.
        /// </summary>
        public List<Connection> Connections
        {
            get { return _connections; }
        }
    }
}
