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
    }
}
