using System.Collections.Generic;
using System.Text;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.AutoCadProvider.Adapter
{
    /// <summary>
    /// Maps a graphic object of the CAD API to the AutoCAD object of its type, which the ARX server transfers as
    /// data arrays (<see cref="DataTransferObjectToCOM"/>, <see cref="DataTransferObjectFromCOM"/>).
    /// </summary>
    public abstract class AutoCadGraphicObjectAdapter
    {
        /// <summary>
        /// The graphic object of the CAD API.
        /// </summary>
        public CadGraphicObject Source { get; set; }

        /// <summary>
        /// The AutoCAD object type the adapter maps.
        /// </summary>
        public abstract CadObjectType GetCadObjectType();

        /// <summary>
        /// Reads the graphic object of the drawing from the data the ARX server transferred.
        /// </summary>
        public virtual void DeSerialize(CadDocument doc, DataTransferObjectFromCOM dto)
        {
        }

        /// <summary>
        /// Writes the graphic object into the data for the ARX server.
        /// </summary>
        public virtual void Serialize(DataTransferObjectToCOM dto)
        {
        }

        /// <summary>
        /// Writes what every graphic object transfers: its type, handle and layer, and its extended data (the text
        /// under each application name as UTF-8 bytes).
        /// </summary>
        protected void SerializeObject(DataTransferObjectToCOM dto)
        {
            dto.Push(DataTransferObjectToCOM.DTO_TYPE);
            dto.Push(GetCadObjectType().ToString());
            dto.Push(DataTransferObjectToCOM.DTO_OBJECT_HANDLE);
            dto.Push(Source.Handle.Value);
            dto.Push(DataTransferObjectToCOM.DTO_OBJECT_LAYER);
            dto.Push(Source.LayerID);
            foreach (KeyValuePair<string, string> entry in Source.XData)
            {
                AutoCadXData.Serialize(new XData { Type = entry.Key, Data = Encoding.UTF8.GetBytes(entry.Value) }, dto);
            }
        }

        /// <summary>
        /// Reads into <see cref="Source"/> of the drawing what <see cref="SerializeObject"/> wrote.
        /// </summary>
        protected void DeSerializeObject(CadDocument doc, DataTransferObjectFromCOM dto)
        {
            Source.CadDocument = doc;
            dto.PopString();
            dto.PopString();
            dto.PopString();
            Source.Handle = new CadHandle(dto.PopString());
            dto.PopString();
            Source.LayerID = dto.PopString();
            while (dto.HasNextString() && dto.NextString() == DataTransferObjectToCOM.DTO_XDATA_TYPE)
            {
                var xData = new XData();
                AutoCadXData.DeSerialize(xData, dto);
                Source.XData[xData.Type] = Encoding.UTF8.GetString(xData.Data);
            }
        }
    }
}
