using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using ZalroZo.CadApi.GraphicPrimitives.BackgroundTextStyle;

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

        #region Members the labelling plug-in calls

        /// <summary>
        /// Die Richtung, in der ein Text im Block geschrieben wird (Drehung in Vierteldrehungen).
        /// </summary>
        public enum Rotation
        {
            Angle0,
            Angle90ccw,
            Angle90cw,
            Angle180,
            Angle270cw
        }

        /// <summary>
        /// Ein Block als Grafikobjekt der Zeichnung: eine Referenz auf seine Grafikobjekte an seinem Basispunkt (die
        /// Grafikobjekte liegen relativ zum Basispunkt).
        /// </summary>
        public static implicit operator CadGraphicObject(CadBlock block)
        {
            var definition = new CadBlock { Name = block.Name };
            definition.Entities.AddRange(block.Entities);
            return new CadBlockReference(definition, block.BasePoint);
        }

        /// <summary>
        /// Fügt dem Block ein Grafikobjekt hinzu.
        /// </summary>
        public void AddCadObject(CadGraphicObject graphicObject)
        {
            Add(graphicObject);
        }

        /// <summary>
        /// Fügt dem Block ein Grafikobjekt hinzu, um den Vektor vom Ursprung zum Punkt verschoben.
        /// </summary>
        public void AddCadObject(CadGraphicObject graphicObject, Point3d point)
        {
            Vector3d offset = point.GetAsVector();
            if (graphicObject is CadLine line)
            {
                line.StartPoint += offset;
                line.EndPoint += offset;
            }
            else if (graphicObject is CadText text)
            {
                text.BasePoint += offset;
            }
            else if (graphicObject is CadBlockReference blockReference)
            {
                blockReference.Position += offset;
            }
            else if (graphicObject is CadPolyLine polyLine)
            {
                for (int i = 0; i < polyLine.Points.Count; i++)
                {
                    polyLine.Points[i] += offset;
                }
            }
            Add(graphicObject);
        }

        /// <summary>
        /// Die Ausdehnung der Grafikobjekte des Blocks (ohne Objekte: ein leerer Quader im Ursprung).
        /// </summary>
        public BoundingBox GetBoundingBox()
        {
            if (!Entities.Any())
            {
                return BoundingBox.Empty;
            }
            return BoundingBox.FromPoints(Entities.Select(entity => entity.GetBoundingBox()).SelectMany(box => new[] { box.MinPoint, box.MaxPoint }));
        }

        /// <summary>
        /// Zeichnet den Rahmen und darin die Zeilen des Textblocks (die erste zuunterst, eine Zeilenhöhe von zwei
        /// Textgrößen, vom linken Rand um den Versatz und eine halbe Textgröße eingerückt, senkrecht im Rahmen mittig) in
        /// den Block und dreht alles um den Ursprung des Blocks in die Schreibrichtung.
        /// </summary>
        public void RectangleWithText(BoundingBox rectangle, CadFormat format, double leftOffset, Rotation direction)
        {
            TextParameter.GetTextParameter(out double textSize, out _, out _);
            double angle = GetAngle(direction);
            Matrix3d rotation = Matrix3d.Rotation(angle, Vector3d.ZAxis, Point3d.Origin);

            Add(new CadPolyLine(rectangle.Corners.Select(corner => corner.TransformBy(rotation))) { IsClosed = true });

            double zeilenhoehe = 2 * textSize;
            double unten = rectangle.Bottom + (rectangle.Height - format.Texts.Count * zeilenhoehe) / 2 + textSize / 2;
            for (int i = 0; i < format.Texts.Count; i++)
            {
                CadText text = format.Texts[i];
                text.Height = textSize;
                text.BasePoint = new Point3d(rectangle.Left + leftOffset + textSize / 2, unten + i * zeilenhoehe, 0).TransformBy(rotation);
                text.Rotation = angle;
                Add(text);
            }
        }

        private static double GetAngle(Rotation direction)
        {
            switch (direction)
            {
                case Rotation.Angle90ccw:
                case Rotation.Angle270cw:
                    return Math.PI / 2;
                case Rotation.Angle90cw:
                    return -Math.PI / 2;
                case Rotation.Angle180:
                    return Math.PI;
                default:
                    return 0;
            }
        }

        #endregion
    }
}
