using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using ZalroZo.CadApi.DocumentHandling;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Eine eingefügte Blockdefinition: Position, Drehung, Skalierung und die Werte ihrer Attribute.
    /// </summary>
    public class CadBlockReference : CadGraphicObject
    {
        public CadBlockReference(CadBlock block, Point3d position)
        {
            Block = block;
            Position = position;
            Scale = 1.0;
            Attributes = new CadAttributeList();
            // Each reference gets its own attribute objects, copied from the block's definitions.
            foreach (CadAttribute definition in block.Attributes)
            {
                Attributes.Add(new CadAttribute(definition.Tag, definition.Text) { Position = definition.Position, Height = definition.Height });
            }
        }

        public CadBlock Block { get; private set; }

        public string BlockName
        {
            get { return Block.Name; }
        }

        public Point3d Position { get; set; }

        /// <summary>
        /// Die Drehung in Bogenmaß um die Z-Achse.
        /// </summary>
        public double Rotation { get; set; }

        public double Scale { get; set; }

        public CadAttributeList Attributes { get; private set; }

        public override void TransformBy(Matrix3d transform)
        {
            Position = Position.TransformBy(transform);
            Scale *= GetScale(transform);
            Vector3d xAxis = Vector3d.XAxis.TransformBy(transform);
            // The rotation grows by the angle of the transformed X axis.
            Rotation += Math.Atan2(xAxis.Y, xAxis.X);
        }

        public override BoundingBox GetBoundingBox()
        {
            // An empty block gives a box of zero size at Position.
            if (!Block.Entities.Any())
            {
                return new BoundingBox(Position, Position);
            }
            // Each corner is offset from BasePoint, scaled, placed at Position and then rotated
            // about Position. Example: base (10,0,0), point (12,0,0), scale 2, position (100,50,0)
            // and rotation 0 give (104,50,0).
            IEnumerable<Point3d> corners = Block.Entities.Select(entity => entity.GetBoundingBox())
                .SelectMany(box => new[] { box.MinPoint, new Point3d(box.MaxPoint.X, box.MinPoint.Y, box.MinPoint.Z), new Point3d(box.MinPoint.X, box.MaxPoint.Y, box.MaxPoint.Z), box.MaxPoint })
                .Select(point => new Point3d(Position.X + (point.X - Block.BasePoint.X) * Scale, Position.Y + (point.Y - Block.BasePoint.Y) * Scale, Position.Z + (point.Z - Block.BasePoint.Z) * Scale))
                .Select(point => point.RotateBy(Rotation, Vector3d.ZAxis, Position));
            return BoundingBox.FromPoints(corners);
        }

        #region Members the pipe-network plug-in calls

        private readonly CadExtensionDictionary _extensionDictionary = new CadExtensionDictionary();
        private readonly List<DVector> _positions = new List<DVector>();

        /// <summary>
        /// Das Erweiterungsverzeichnis der Blockreferenz.
        /// </summary>
        public CadExtensionDictionary ExtensionDictionary
        {
            get { return _extensionDictionary; }
        }

        /// <summary>
        /// Die Positionen, an denen der CAD-Kern die Referenz (z.B. als Cursor) zeigt.
        /// </summary>
        public List<DVector> Positions
        {
            get { return _positions; }
        }

        /// <summary>
        /// Der Name des Symbols, das die Referenz darstellt.
        /// </summary>
        public string SymbolName { get; set; }

        /// <summary>
        /// Die Zeichnung der Referenz.
        /// </summary>
        public CadDocument Document
        {
            get { return CadDocument; }
        }

        /// <summary>
        /// Die Datenbank des CAD-Kerns der Zeichnung.
        /// </summary>
        public object DrawingDatabase
        {
            // Returns the same object as Document.
            get { return CadDocument; }
        }

        /// <summary>
        /// Das Koordinatensystem der Referenz: Ursprung an der Position, Achsen gedreht und skaliert.
        /// </summary>
        public CadCoordinateSystem LocalCS
        {
            get
            {
                // X and Y are rotated about Z and then scaled by the same factor. Z is scaled but
                // not rotated.
                Vector3d x = Vector3d.XAxis.TransformBy(Matrix3d.Rotation(Rotation, Vector3d.ZAxis, Point3d.Origin)) * Scale;
                Vector3d y = Vector3d.YAxis.TransformBy(Matrix3d.Rotation(Rotation, Vector3d.ZAxis, Point3d.Origin)) * Scale;
                return new CadCoordinateSystem(Position, x, y, Vector3d.ZAxis * Scale);
            }
        }

        /// <summary>
        /// Die Umrechnung zwischen den Koordinaten des Blocks und der Zeichnung.
        /// </summary>
        public CoordTransformationMatrix CoordTransformX
        {
            get
            {
                CadCoordinateSystem cs = LocalCS;
                // The origin is shifted so that BasePoint lands on Position. Example: rotation 0,
                // scale 2, position (100,50,0) and base (10,0,0) give origin (80,50,0), so
                // (10,0,0) maps to (100,50,0).
                return new CoordTransformationMatrix(cs.X, cs.Y, cs.Z, cs.Origin - cs.X * Block.BasePoint.X - cs.Y * Block.BasePoint.Y - cs.Z * Block.BasePoint.Z);
            }
        }

        /// <summary>
        /// Die Umrechnung zwischen den Koordinaten des Blocks (mit seinen Attributen) und der Zeichnung.
        /// </summary>
        public CoordTransformationMatrix CoordTransformWithAttributes
        {
            get { return CoordTransformX; }
        }

        /// <summary>
        /// Die Ausdehnung der Referenz.
        /// </summary>
        public BoundingBox BoundingBox
        {
            get { return GetBoundingBox(); }
        }

        /// <summary>
        /// Dreht die Referenz um den Punkt.
        /// </summary>
        public void Rotate(Point3d center, double angle)
        {
            // The position and the orientation turn by the same angle, so the reference turns as a
            // whole.
            Position = Position.RotateBy(angle, Vector3d.ZAxis, center);
            Rotation += angle;
        }

        /// <summary>
        /// Dreht die Platzierung der Referenz um den Punkt.
        /// </summary>
        public void DrehePlatzierungUm(object drawingDatabase, Point3d center, double angle)
        {
            Rotate(center, angle);
        }

        /// <summary>
        /// Der Abstand der Referenz (ihrer Position) zur Linie.
        /// </summary>
        public double DistanceTo(CadLine line)
        {
            Vector3d direction = line.DirectionTo;
            double length = direction.Length;
            // A line of zero length is treated as its start point.
            if (length == 0)
            {
                return Position.DistanceTo(line.StartPoint);
            }
            Vector3d toPosition = line.StartPoint.GetVectorTo(Position);
            // t is clamped to [0,1], so the distance is measured to the segment. Example: start
            // (0,0,0), direction (10,0,0) and position (15,3,0) give t = 1.5, clamped to 1, so the
            // distance is √34 ≈ 5.83.
            double t = Math.Max(0, Math.Min(1, (toPosition.X * direction.X + toPosition.Y * direction.Y + toPosition.Z * direction.Z) / (length * length)));
            return Position.DistanceTo(line.StartPoint + direction * t);
        }

        /// <summary>
        /// Die Grafikobjekte des Blocks, in Zeichnungskoordinaten an die Stelle der Referenz gelegt.
        /// </summary>
        public IEnumerable<CadGraphicObject> ExplodeToOwnerSpace()
        {
            Matrix3d transform = CoordTransformX.PCS2WCS;
            foreach (CadGraphicObject graphicObject in Block.Entities)
            {
                yield return graphicObject.GetTransformedCopy(transform);
            }
        }

        /// <summary>
        /// Die Grafikobjekte des Blocks der Referenz.
        /// </summary>
        public IEnumerable<CadGraphicObject> GetGraphicObjects(bool includeNested)
        {
            // ToList returns a new list, so later changes to the block do not change the result.
            return Block.Entities.ToList();
        }

        /// <summary>
        /// Fügt dem Block der Referenz ein Grafikobjekt hinzu.
        /// </summary>
        public void AddGraphicObject(CadGraphicObject graphicObject)
        {
            // The block is shared: every reference holding this CadBlock, clones included, sees
            // the change.
            Block.Entities.Add(graphicObject);
        }

        /// <summary>
        /// Entfernt ein Grafikobjekt aus dem Block der Referenz.
        /// </summary>
        public void RemoveGraphicObject(CadGraphicObject graphicObject)
        {
            Block.Entities.Remove(graphicObject);
        }

        /// <summary>
        /// Eine Kopie der Referenz (derselbe Block) mit ihren Attributwerten, in keiner Zeichnung.
        /// </summary>
        public object Clone()
        {
            // The copy rebuilds its attributes from the block's definitions. Values are then set
            // by tag, and tags the block lacks are added.
            var copy = CopyGraphicPropertiesTo(new CadBlockReference(Block, Position) { Rotation = Rotation, Scale = Scale, SymbolName = SymbolName });
            foreach (CadAttribute attribute in Attributes)
            {
                CadAttribute copied = copy.Attributes[attribute.Tag];
                if (copied != null)
                {
                    copied.Text = attribute.Text;
                }
                else
                {
                    copy.Attributes.Add(new CadAttribute(attribute.Tag, attribute.Text) { Position = attribute.Position, Height = attribute.Height });
                }
            }
            return copy;
        }

        #endregion

        #region Members the labelling plug-in calls

        /// <summary>
        /// Eine Referenz eines (noch leeren) Blocks auf dem Layer, mit Skalierung, Drehung (Bogenmaß) und Attributen.
        /// </summary>
        public CadBlockReference(CadLayerReference layer, double scale, double rotation, CadAttributeList attributes)
            : this(new CadBlock(), Point3d.Origin)
        {
            LayerID = layer.LayerName;
            Scale = scale;
            Rotation = rotation;
            // The given list replaces the one built from the empty block. It is the caller's
            // instance, not a copy.
            Attributes = attributes;
        }

        /// <summary>
        /// Setzt den Text des Attributs mit der Bezeichnung; fehlt das Attribut, wird es angelegt.
        /// </summary>
        public void SetAttributeProperty(string tag, string value)
        {
            CadAttribute attribute = Attributes[tag];
            if (attribute == null)
            {
                Attributes.Add(new CadAttribute(tag, value) { Position = Position });
            }
            else
            {
                attribute.Text = value;
            }
        }

        /// <summary>
        /// Holt die Referenz in der Zeichenreihenfolge ihrer Zeichnung nach vorn (ans Ende des Modellbereichs).
        /// </summary>
        public void MoveToFront()
        {
            // Remove succeeds only when the reference is in model space. A reference outside model
            // space is left out and not added.
            if (CadDocument != null && CadDocument.ModelSpace.Remove(this))
            {
                CadDocument.ModelSpace.AddGraphicObject(this);
            }
        }

        /// <summary>
        /// Die Attribute der Referenz als Objekte der Datenbank des CAD-Kerns.
        /// </summary>
        public IEnumerable<DBObject> AttributeCollection
        {
            // Each entry is new and carries only the tag.
            get { return Attributes.Select(attribute => new AttributeReference { Tag = attribute.Tag }).ToList(); }
        }

        /// <summary>
        /// Die achsparallele Ellipse, die die Ausdehnung der Referenz umschreibt.
        /// </summary>
        public CadEllipse OrthoEllipse
        {
            get
            {
                BoundingBox box = GetBoundingBox();
                // The semi-axes are half the box's width and height. Example: a 40 × 20 box gives
                // 20 and 10.
                return new CadEllipse(box.Center, box.Width / 2, box.Height / 2);
            }
        }

        #endregion
    }
}
