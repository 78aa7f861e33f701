/*
 * Converts a CadAttribute to and from the flat string and number queues exchanged with the COM
 * side. Serialize writes the common object fields, then marker/value pairs for tag and text, then
 * the position and height as numbers, and closes with an end marker. DeSerialize pops the same
 * items in the same order and throws the markers away.
 */
using AutoCAD;
using ZalroZo.CadApi.AutoCadProvider.Adapter;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using Talrovel.Util;
using Teigha.Geometry;


namespace ZalroZo.CadApi.AutoCadProvider
{
    public class AutoCadAttribute : AutoCadGraphicObjectAdapter
    {

        public CadAttribute Attribute => (CadAttribute)Source;

        public override CadObjectType GetCadObjectType()
        {
            return CadObjectType.AcDbAttdef;
        }

        public override void DeSerialize(CadDocument doc, DataTransferObjectFromCOM dto)
        {
            Source = new CadAttribute(null, null);
            DeSerializeObject(doc, dto);
            dto.PopString();
            Attribute.Tag = dto.PopString();
            dto.PopString();
            Attribute.Text = dto.PopString();
            // C# evaluates the arguments left to right, so the three pops read X, Y and Z in the
            // order Serialize pushed them.
            Attribute.Position = new Point3d(dto.PopDouble(), dto.PopDouble(), dto.PopDouble());
            Attribute.Height = dto.PopDouble();
            dto.PopString();
        }


        public override void Serialize(DataTransferObjectToCOM dto)
        {
            SerializeObject(dto);
            dto.Push(DataTransferObjectToCOM.DTO_TAGTEXT);
            dto.Push(Attribute.Tag);
            dto.Push(DataTransferObjectToCOM.DTO_TEXT);
            dto.Push(Attribute.Text);
            dto.Push(Attribute.Position.X);
            dto.Push(Attribute.Position.Y);
            dto.Push(Attribute.Position.Z);
            dto.Push(Attribute.Height);
            dto.Push(DataTransferObjectToCOM.DTO_END);
        }
    }
}
