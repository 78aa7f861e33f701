/*
 * Writes extended data as a type and a byte block, and reads it back. The strings carry the
 * markers and the type, and the numbers carry the length and the start offset that Push(byte[])
 * returns. DeSerialize skips the stored offset and takes length bytes from its current byte
 * position.
 */
using ZalroZo.CadApi.GraphicPrimitives;
using XData = ZalroZo.CadApi.GraphicPrimitives.XData;

namespace ZalroZo.CadApi.AutoCadProvider
{
    internal class AutoCadXData 
    {
        public static void Serialize(XData data, DataTransferObjectToCOM dto)
        {
            dto.Push(DataTransferObjectToCOM.DTO_XDATA_TYPE);
            dto.Push(data.Type);
            dto.Push(DataTransferObjectToCOM.DTO_XDATA_BYTES);
            dto.Push(data.Data.Length);
            dto.Push(DataTransferObjectToCOM.DTO_XDATA_BYTEINDEX);
            dto.Push(dto.Push(data.Data));
        }

        public static void DeSerialize(XData data, DataTransferObjectFromCOM dto)
        {
            dto.PopString();
            data.Type = dto.PopString();
            dto.PopString();
            int length = (int)dto.PopDouble();
            dto.PopString();
            dto.PopDouble();
            data.Data = dto.PopBytes(length);
        }
    }
}
