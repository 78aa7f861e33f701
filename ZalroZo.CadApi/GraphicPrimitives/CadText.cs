using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Ein Text am Basispunkt.
    /// </summary>
    public class CadText : CadGraphicObject
    {
        public CadText(Point3d basePoint, double height, string text)
        {
            BasePoint = basePoint;
            Height = height;
            Text = text;
        }

        public Point3d BasePoint { get; set; }

        public double Height { get; set; }

        public string Text { get; set; }

        public override void TransformBy(Matrix3d transform)
        {
            BasePoint = BasePoint.TransformBy(transform);
            Height *= GetScale(transform);
            Vector3d xAxis = Vector3d.XAxis.TransformBy(transform);
            Rotation += Math.Atan2(xAxis.Y, xAxis.X);
        }

        public override BoundingBox GetBoundingBox()
        {
            // Each character is taken as Height wide. Example: height 2.5 and "ABCD" give a box 10
            // wide and 2.5 high.
            return new BoundingBox(BasePoint, new Point3d(BasePoint.X + Height * (Text ?? string.Empty).Length, BasePoint.Y + Height, BasePoint.Z));
        }

        #region Members the labelling plug-in calls

        /// <summary>
        /// Ein Text im Ursprung; Lage und Höhe setzt, wer ihn anordnet.
        /// </summary>
        public CadText(string text)
            : this(Point3d.Origin, 0, text)
        {
        }

        /// <summary>
        /// Ein Text der Höhe am Basispunkt in einem festen Textstil.
        /// </summary>
        public CadText(string text, Point3d basePoint, double height, StaticTextStyle style)
            : this(basePoint, height, text)
        {
            Style = style;
        }

        /// <summary>
        /// Wie ein Text an seinem Absatzpunkt waagerecht ausgerichtet ist.
        /// </summary>
        public enum Horizontal
        {
            Left
        }

        /// <summary>
        /// Wie ein Text an seinem Absatzpunkt senkrecht ausgerichtet ist.
        /// </summary>
        public enum Vertical
        {
            Middle
        }

        public bool Bold { get; set; }

        public bool Italic { get; set; }

        /// <summary>
        /// Die Drehung des Textes in Bogenmaß um die Z-Achse.
        /// </summary>
        public double Rotation { get; set; }

        public StaticTextStyle Style { get; set; }

        /// <summary>
        /// Der Absatz des Textes: sein Ausrichtungspunkt und seine Ausrichtung.
        /// </summary>
        public CadParagraph CadParagraph { get; set; }

        /// <summary>
        /// Die Zeilen des Textes als einzelne Texte, jede eine Texthöhe unter der vorigen.
        /// </summary>
        public IEnumerable<CadText> GetAllInternalCadTexts()
        {
            // "\r\n" is listed first, so it counts as one break, not two. Empty or null text gives
            // one empty line.
            string[] zeilen = (Text ?? string.Empty).Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
            // Line i sits i × Height below BasePoint, with no extra spacing. Example: at height
            // 2.5, the third line sits at Y − 5.
            return zeilen.Select((zeile, i) => new CadText(new Point3d(BasePoint.X, BasePoint.Y - i * Height, BasePoint.Z), Height, zeile)
            {
                Bold = Bold, Italic = Italic, Rotation = Rotation, Style = Style, LayerID = LayerID
            }).ToList();
        }

        /// <summary>
        /// Die Länge des Textes in Zeichnungseinheiten bei der Texthöhe der Parameter.
        /// </summary>
        public double GetLength(CadTextFilterParameter filterParameter)
        {
            // Uses the parameter's text height, not this text's Height.
            return (Text ?? string.Empty).Length * filterParameter.TextHeight;
        }

        /// <summary>
        /// Verschiebt den Text (und seinen Ausrichtungspunkt) um den X-Anteil des Vektors.
        /// </summary>
        public void MoveLinearAutoAlignmentAwareX(Vector3d vector)
        {
            // Only X moves. The paragraph point moves with it, so the alignment stays the same.
            BasePoint = new Point3d(BasePoint.X + vector.X, BasePoint.Y, BasePoint.Z);
            if (CadParagraph != null)
            {
                CadParagraph.Position = new Point3d(CadParagraph.Position.X + vector.X, CadParagraph.Position.Y, CadParagraph.Position.Z);
            }
        }

        #endregion
    }
}
