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

        #region Members the pipe-network plug-in calls

        /// <summary>
        /// Der Klassenname eines Blocks im CAD-Kern.
        /// </summary>
        public const string ClassName = "Block";

        /// <summary>
        /// Der Block, den dieser Block darstellt (z.B. ein Rahmen um eine Auswahl).
        /// </summary>
        public CadBlock ReferencedBlock { get; set; }

        /// <summary>
        /// Die Nummer des Layers der Objekte des Blocks im CAD-Kern.
        /// </summary>
        public int? LayerNumber { get; set; }

        /// <summary>
        /// Die Grafikobjekte des Blocks.
        /// </summary>
        public IEnumerable<CadGraphicObject> GraphicObjects
        {
            get { return Entities; }
        }

        /// <summary>
        /// Fügt dem Block ein Grafikobjekt hinzu.
        /// </summary>
        public void Add(CadGraphicObject graphicObject)
        {
            Entities.Add(graphicObject);
        }

        /// <summary>
        /// Fügt dem Block ein Grafikobjekt hinzu.
        /// </summary>
        public void AppendGraphicObject(CadGraphicObject graphicObject)
        {
            Add(graphicObject);
        }

        /// <summary>
        /// Legt im Block ein Objekt der Klasse an (eine Linie).
        /// </summary>
        public CadGraphicObject AddGraphicObject(string className)
        {
            var line = new CadLine(Point3d.Origin, Point3d.Origin);
            Add(line);
            return line;
        }

        /// <summary>
        /// Fügt im Block eine Referenz des Blocks ein, den er darstellt (<see cref="ReferencedBlock"/>, sonst sich selbst).
        /// </summary>
        public CadBlockReference AppendBlockReference(Point3d insertionPoint)
        {
            return AppendBlockReference(insertionPoint, ReferencedBlock ?? this);
        }

        /// <summary>
        /// Fügt im Block eine Referenz des Blocks ein.
        /// </summary>
        public CadBlockReference AppendBlockReference(Point3d insertionPoint, CadBlock block)
        {
            var blockReference = new CadBlockReference(block, insertionPoint);
            Add(blockReference);
            return blockReference;
        }

        /// <summary>
        /// Fügt im Block eine Referenz des Blocks ein, den er darstellt.
        /// </summary>
        public CadBlockReference AppendBlockReference(DVector insertionPoint)
        {
            return AppendBlockReference(new Point3d(insertionPoint.X, insertionPoint.Y, insertionPoint.Z));
        }

        /// <summary>
        /// Macht den Block zum aktiven Layout. Ohne CAD-Oberfläche gibt es kein aktives Layout; es geschieht nichts.
        /// </summary>
        public void LayoutActivate()
        {
        }

        /// <summary>
        /// Entfernt den Block und seine Grafikobjekte.
        /// </summary>
        public void Erase()
        {
            Entities.Clear();
        }

        #endregion
    }
}
