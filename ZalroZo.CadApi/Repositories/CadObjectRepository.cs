/*
 * Abstract access, by handle, to the graphic objects of an application's active drawing: erasing
 * one or several objects, setting a block reference attribute by its tag, and looking objects up
 * by a point or by a set of handles.
 */
using System.Collections.Generic;
using Teigha.Geometry;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.Repositories
{
    /// <summary>
    /// Die Grafikobjekte der aktiven Zeichnung einer CAD-Anwendung, über ihre Handles.
    /// </summary>
    public abstract class CadObjectRepository : CadRepository
    {
        public abstract void Erase(CadHandle handle);

        public abstract void SetAttribute(CadBlockReference cadBlockReference, string tagText, string valueText);

        public abstract void Erase(IEnumerable<CadHandle> handles);

        public abstract CadGraphicObject TryGetCadObject(Point3d position);

        public abstract IEnumerable<CadGraphicObject> TryGetCadObjects(IEnumerable<CadHandle> handles);
    }
}
