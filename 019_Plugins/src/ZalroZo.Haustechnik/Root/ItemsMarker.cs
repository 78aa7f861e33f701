using System.Collections.Generic;
using System.Linq;
using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel.Entities.MarkerEntities;

namespace ZalroZo.Haustechnik.ViewModels
{
    /// <summary>
    /// Erzeugt Markierungen um Objekte der Zeichnung.
    /// </summary>
    public static class ItemsMarker
    {
        /// <summary>
        /// Eine Rahmenmarkierung um die Objekte mit den Handles (die Handles, die die Zeichnung nicht kennt, zählen nicht).
        /// </summary>
        public static BoundingLine2dMarkerEntity CreateBoundingLine2dMarkerEntityFromHandles(IEnumerable<string> handles, CadDocument cadDocument)
        {
            List<string> handleList = handles.ToList();
            BoundingBox[] boxes = handleList.Select(handle => cadDocument.ModelSpace.GetGraphicObject(new CadHandle(handle)))
                .Where(graphicObject => graphicObject != null)
                .Select(graphicObject => graphicObject.GetBoundingBox())
                .ToArray();
            BoundingBox boundingBox = boxes.Any() ? BoundingBox.FromPoints(boxes.SelectMany(box => new[] { box.MinPoint, box.MaxPoint })) : null;
            return new BoundingLine2dMarkerEntity(new MarkerEntity(handleList.FirstOrDefault()), boundingBox);
        }
    }
}
