/*
 * Treats a plain CAD line as a pipe segment whose connections live in the line's metadata
 * provider. It can produce a closed rectangle of fixed width around the line, used as its
 * two-dimensional outline.
 */
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Commands;
using Talrovel.UniversalPipeWork;
using System;
using System.ComponentModel;
using ZalroZo.Haustechnik.Rohrnetz.Resources;
using Teigha.Geometry;
using Vector3d = Teigha.Geometry.Vector3d;

namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
    [CadEntityRegistration("RohrsegmentEntity", "<Rohr>")]
    public partial class RohrsegmentEntity : RohrnetzBaseEntity
    {
        public override CadEntityConnection[] Connections
        {
            get
            {
                // Without a CAD object there are no connections and null is returned; the setter
                // needs a CAD object to be present.
                return CadObject == null ? null : CadObject.EntityMetadataProvider.Connections;
            }
            set
            {
                CadObject.EntityMetadataProvider.Connections = value;
            }
        }

        [Category("Technische Daten")]
        public bool IstErdVerlegt { get; set; }

        public static bool CanConvert(CadGraphicObject cadObject)
        {
            // Any CadLine can be converted, whatever its metadata.
            var cadLine = cadObject as CadLine;
            return cadLine != null;
        }

        public override CadPolyLine GetBoundingLine2d()
        {
            var line = CadObject as CadLine;
            // Direction angle of the line, turned back by 90 degrees so that the X-axis offset
            // below points across the line.
            var angle = Math.Atan2(line.DirectionTo.Y, line.DirectionTo.X);
            angle -= Math.PI/2;

            // Half-width of the outline; the rectangle is 0.075 wide.
            var extend = Vector3d.XAxis*0.0375;

            // For a line along X the angle is −π/2, so the offset (0.0375,0,0) becomes
            // (0,−0.0375,0), giving corners below and above each end. The order start, end, end,
            // start goes round the rectangle.
            var points = new[]
            {
                (line.StartPoint + extend).RotateBy(angle, Vector3d.ZAxis, line.StartPoint),
                (line.EndPoint + extend).RotateBy(angle, Vector3d.ZAxis, line.EndPoint),
                (line.EndPoint - extend).RotateBy(angle, Vector3d.ZAxis, line.EndPoint),
                (line.StartPoint - extend).RotateBy(angle, Vector3d.ZAxis, line.StartPoint)
            };

            var poly = new CadPolyLine(points, new double[6], new double[0]) {IsClosed = true};

            return poly;
        }
    }
}
