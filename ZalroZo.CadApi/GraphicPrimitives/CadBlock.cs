using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Eine Blockdefinition: benannte Grafikobjekte um einen Basispunkt, die Blockreferenzen einfügen.
    /// </summary>
    public class CadBlock
    {
        public CadBlock()
        {
            Entities = new List<CadGraphicObject>();
        }

        public CadBlock(Point3d basePoint)
            : this()
        {
            BasePoint = basePoint;
        }

        public string Name { get; set; }

        public Point3d BasePoint { get; set; }

        public List<CadGraphicObject> Entities { get; private set; }

        /// <summary>
        /// Die Attribute (Definitionen) des Blocks.
        /// </summary>
        public IEnumerable<CadAttribute> Attributes
        {
            get { return Entities.OfType<CadAttribute>(); }
        }

        /// <summary>
        /// Ein Block, dessen Grafikobjekte die der Zeichnungsdatei sind.
        /// </summary>
        public CadBlock(string name, string fileName)
            : this()
        {
            Name = name;
            FileName = fileName;
        }

        /// <summary>
        /// Die Zeichnungsdatei des Blocks, oder <c>null</c>.
        /// </summary>
        public string FileName { get; set; }
    }
}
