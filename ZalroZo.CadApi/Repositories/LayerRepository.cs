/*
 * Abstract management of the layers of an application's active drawing. Each layer is addressed by
 * its string ID. The members create, activate, rename and list layers, change their frozen, hidden
 * or locked state, and resync the layers with the drawing.
 */
using System.Collections.Generic;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.Repositories
{
    /// <summary>
    /// Die Layer der aktiven Zeichnung einer CAD-Anwendung.
    /// </summary>
    public abstract class LayerRepository : CadRepository
    {
        public abstract void ActivateLayer(string layerId);

        public abstract bool ExistsLayer(string layerID);

        /// <summary>
        /// Because freeze defaults to true, a call with only the layer ID asks for the layer to be
        /// frozen.
        /// </summary>
        public abstract void FreezeLayer(string LayerId, bool freeze = true);

        public abstract CadLayer GetActiveLayer();

        public abstract HashSet<string> GetHashSetOfAllLayerIDs();

        public abstract CadLayer GetLayer(string layerID);

        public abstract CadLayer GetOrCreateLayer(string layerID);

        /// <summary>
        /// Because hidden defaults to true, a call with only the layer ID asks for the layer to be
        /// hidden.
        /// </summary>
        public abstract void HideLayer(string LayerId, bool hidden = true);

        /// <summary>
        /// Because locked defaults to true, a call with only the layer ID asks for the layer to be
        /// locked.
        /// </summary>
        public abstract void LockLayer(string LayerId, bool locked = true);

        public abstract void RenameLayer(string oldLayerID, string newLayerID);

        /// <summary>
        /// Gleicht die Layer mit der Zeichnung ab.
        /// </summary>
        public abstract void SyncWithDocument();
    }
}
