using System.Collections.Generic;
using Teigha.Geometry;

namespace ZalroZo.CadApi.CircuitModel
{
    /// <summary>
    /// Ein Anhängepunkt: die Stelle, an der die Beschriftung eines Objekts hängt.
    /// </summary>
    public class AttachmentPoint
    {
        public AttachmentPoint(string entityHandle, Point3d position)
        {
            EntityHandle = entityHandle;
            Position = position;
        }

        /// <summary>
        /// Der Handle des Objekts, dessen Beschriftung hier hängt.
        /// </summary>
        public string EntityHandle { get; private set; }

        public Point3d Position { get; private set; }
    }

    /// <summary>
    /// Die Anhängepunkte der Beschriftungen einer Zeichnung.
    /// </summary>
    public class AttachmentPoints : List<AttachmentPoint>
    {
        public IEnumerable<AttachmentPoint> GetAttachmentPoints()
        {
            return ToArray();
        }
    }
}
