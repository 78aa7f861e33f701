/*
 * Converts a CadPoint to and from the COM transfer queues: first the common object fields, then
 * the X, Y and Z coordinates as numbers, then an end marker.
 */
using AutoCAD;
using ZalroZo.CadApi.AutoCadProvider.Adapter;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using Talrovel.Util;
using Teigha.Geometry;

namespace ZalroZo.CadApi.AutoCadProvider
{
    public class AutoCadPoint : AutoCadGraphicObjectAdapter
    {
        public CadPoint Point => (CadPoint)Source;


        public override CadObjectType GetCadObjectType()
        {
            return CadObjectType.AcDbPoint;
        }


        public override void DeSerialize(CadDocument doc, DataTransferObjectFromCOM dto)
        {
            // A new point at the origin becomes Source before the base fields are read, so the
            // Point cast below has an object to fill.
            Source = new CadPoint(Point3d.Origin);
            DeSerializeObject(doc, dto);
            Point.Position = new Point3d(dto.PopDouble(), dto.PopDouble(), dto.PopDouble());
            dto.PopString();
        }



        public override void Serialize(DataTransferObjectToCOM dto)
        {
            SerializeObject(dto);
            dto.Push(Point.Position.X);
            dto.Push(Point.Position.Y);
            dto.Push(Point.Position.Z);
            dto.Push(DataTransferObjectToCOM.DTO_END);
        }
    }
}
