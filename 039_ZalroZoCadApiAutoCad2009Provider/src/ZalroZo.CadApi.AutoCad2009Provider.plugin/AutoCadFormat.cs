/*
 * Writes a CadFormat as marker/value pairs for color, line type and line weight, and reads it back
 * in the same order, discarding the markers.
 */
using System;
using ZalroZo.CadApi.GraphicPrimitives;
using AutoCAD;
using ZalroZo.CadApi.DocumentHandling;

namespace ZalroZo.CadApi.AutoCadProvider
{
    class AutoCadFormat
    {
        public static void Serialize(
            CadFormat format,
            DataTransferObjectToCOM dto)
        {
            dto.Push(DataTransferObjectToCOM.DTO_FORMAT_COLOR);
            dto.Push(format.Color.ToString());
            dto.Push(DataTransferObjectToCOM.DTO_FORMAT_LINETYPE);
            dto.Push(format.LineType.ToString());
            dto.Push(DataTransferObjectToCOM.DTO_FORMAT_LINEWEIGHT);
            dto.Push((double)format.LineWeight);
        }

        public static CadFormat DeSerialize(
            DataTransferObjectFromCOM dto)
        {
            dto.PopString();
            CadColor color = CadColor.Parse(dto.PopString());
            dto.PopString();
            // Enum.Parse needs the exact member name that Serialize wrote with ToString, and it
            // throws for any other name.
            var lineType = (CadLineType)Enum.Parse(typeof(CadLineType), dto.PopString());
            dto.PopString();
            // The weight travels as a double and is truncated to int before the enum cast, so 35.0
            // becomes 35.
            return new CadFormat(new CadText[0]) { Color = color, LineType = lineType, LineWeight = (CadLineWeight)(int)dto.PopDouble() };
        }
    }
}
