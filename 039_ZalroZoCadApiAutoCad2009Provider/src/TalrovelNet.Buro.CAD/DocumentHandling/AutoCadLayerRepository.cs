using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Interop;
using ZalroZo.CadApi.AutoCadProvider.GraphicPrimitives;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.Repositories;
using System.Collections.Generic;
using Teigha.DatabaseServices;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;
using System.Runtime.CompilerServices;

namespace ZalroZo.CadApi.AutoCadProvider
{
    public class AutoCadLayerRepository : LayerRepository
    {
        #region Properties

        internal AutoCadCompatibleApplication Application
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.BaseApplication as AutoCadCompatibleApplication;
            }
        }

        #endregion // Properties

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ActivateLayer(string layerId)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool ExistsLayer(string layerID)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void FreezeLayer(string LayerId, bool freeze = true)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override CadLayer GetActiveLayer()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override HashSet<string> GetHashSetOfAllLayerIDs()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override CadLayer GetLayer(string layerID)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override CadLayer GetOrCreateLayer(string layerID)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void HideLayer(string LayerId, bool hidden = true)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LockLayer(string LayerId, bool locked = true)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void RenameLayer(string oldLayerID, string newLayerID)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SyncWithDocument()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private AutoCadLayer GetInitializedLayer(string layerID)
        {
            return null;
        }

        /// <summary>
        /// Gets the state of the specified layer.
        /// </summary>
        /// <param name="layerName">The name of the layer.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected LayerState GetLayerState(string layerName)
        {
            return default(LayerState);
        }

        /// <summary>
        /// Sets the state of the specified layer.
        /// </summary>
        /// <param name="layerName">The name of the layer.</param>
        /// <param name="layerstate">The state of the layer.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetLayerState(string layerName, LayerState layerstate)
        {
        }

        #endregion // Methods
    }
}
