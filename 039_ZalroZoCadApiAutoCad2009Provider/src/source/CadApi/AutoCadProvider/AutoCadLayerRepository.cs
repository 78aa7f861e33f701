/*
 * Reads and changes the layers of AutoCAD's working database for the studio. Each call opens its
 * own transaction on HostApplicationServices.WorkingDatabase, so it acts on whichever drawing that
 * is at call time. Layer states travel as LayerState flags: GetLayerState builds one flag from
 * each pair and SetLayerState applies whatever flags it gets. The activate, freeze, hide and lock
 * methods are thin wrappers over SetLayerState. GetInitializedLayer and SyncWithDocument turn the
 * flags into the Visible and Frozen values of studio layers.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Interop;
using ZalroZo.CadApi.AutoCadProvider.GraphicPrimitives;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.Repositories;
using System.Collections.Generic;
using System.Linq;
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
                // Null when the base application is not the AutoCAD provider.
                return base.BaseApplication as AutoCadCompatibleApplication;
            }
        }

        #endregion // Properties

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ActivateLayer(string layerId)
        {
            SetLayerState(layerId, LayerState.Current);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool ExistsLayer(string layerID)
        {
            Database database = HostApplicationServices.WorkingDatabase;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                // Read-only lookup; the transaction is disposed without a commit.
                return ((LayerTable)transaction.GetObject(database.LayerTableId, OpenMode.ForRead)).Has(layerID);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void FreezeLayer(string LayerId, bool freeze = true)
        {
            SetLayerState(LayerId, freeze ? LayerState.Frozen : LayerState.UnFrozen);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override CadLayer GetActiveLayer()
        {
            Database database = HostApplicationServices.WorkingDatabase;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                // The current layer is found through the database's Clayer id. Its name goes to
                // GetInitializedLayer, which opens a transaction of its own while this one is
                // still open.
                return GetInitializedLayer(((LayerTableRecord)transaction.GetObject(database.Clayer, OpenMode.ForRead)).Name);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override HashSet<string> GetHashSetOfAllLayerIDs()
        {
            Database database = HostApplicationServices.WorkingDatabase;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                var layerTable = (LayerTable)transaction.GetObject(database.LayerTableId, OpenMode.ForRead);
                // Every record is opened to read its name; names in the table are unique, so the
                // set holds one entry per layer.
                return new HashSet<string>(layerTable.Select(id => ((LayerTableRecord)transaction.GetObject(id, OpenMode.ForRead)).Name));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override CadLayer GetLayer(string layerID)
        {
            // Existence is checked first because GetLayerState looks the name up with the table
            // indexer; a missing layer gives null.
            return ExistsLayer(layerID) ? GetInitializedLayer(layerID) : null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override CadLayer GetOrCreateLayer(string layerID)
        {
            Database database = HostApplicationServices.WorkingDatabase;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                var layerTable = (LayerTable)transaction.GetObject(database.LayerTableId, OpenMode.ForRead);
                // The table is upgraded to write only when the layer must be added. An existing
                // layer is left untouched, and a new record gets default properties apart from its
                // name.
                if (!layerTable.Has(layerID))
                {
                    var layer = new LayerTableRecord { Name = layerID };
                    layerTable.UpgradeOpen();
                    layerTable.Add(layer);
                    transaction.AddNewlyCreatedDBObject(layer, true);
                }
                transaction.Commit();
            }
            // Read after the commit in fresh transactions, so a layer just added is found.
            return GetInitializedLayer(layerID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void HideLayer(string LayerId, bool hidden = true)
        {
            SetLayerState(LayerId, hidden ? LayerState.Invisible : LayerState.Visible);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LockLayer(string LayerId, bool locked = true)
        {
            SetLayerState(LayerId, locked ? LayerState.Locked : LayerState.Unlocked);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void RenameLayer(string oldLayerID, string newLayerID)
        {
            Database database = HostApplicationServices.WorkingDatabase;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                // The old name must exist in the table; the record is opened for write only to
                // change its name.
                var layerTable = (LayerTable)transaction.GetObject(database.LayerTableId, OpenMode.ForRead);
                ((LayerTableRecord)transaction.GetObject(layerTable[oldLayerID], OpenMode.ForWrite)).Name = newLayerID;
                transaction.Commit();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SyncWithDocument()
        {
            foreach (string layerID in GetHashSetOfAllLayerIDs())
            {
                // Every layer of the working database is fetched or created as a studio layer of
                // the active document and given its Visible and Frozen values. Lock state is not
                // copied.
                CadLayer layer = BaseApplication.ActiveDocument.AddOrGetStudioLayerForLayerName(layerID);
                LayerState layerState = GetLayerState(layerID);
                layer.Visible = (layerState & LayerState.Visible) != 0;
                layer.Frozen = (layerState & LayerState.Frozen) != 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private AutoCadLayer GetInitializedLayer(string layerID)
        {
            LayerState layerState = GetLayerState(layerID);
            // Example: a current layer that is off and frozen yields Current | Invisible |
            // Unlocked | Frozen, so Visible is false and Frozen is true.
            return new AutoCadLayer(layerID) { Visible = (layerState & LayerState.Visible) != 0, Frozen = (layerState & LayerState.Frozen) != 0 };
        }

        /// <summary>
        /// Gets the state of the specified layer.
        /// </summary>
        /// <param name="layerName">The name of the layer.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected LayerState GetLayerState(string layerName)
        {
            Database database = HostApplicationServices.WorkingDatabase;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                ObjectId layerId = ((LayerTable)transaction.GetObject(database.LayerTableId, OpenMode.ForRead))[layerName];
                var layer = (LayerTableRecord)transaction.GetObject(layerId, OpenMode.ForRead);
                // Exactly one flag of each pair is set, plus Current when the id equals the
                // database's Clayer.
                return (layerId == database.Clayer ? LayerState.Current : 0)
                    | (layer.IsOff ? LayerState.Invisible : LayerState.Visible)
                    | (layer.IsLocked ? LayerState.Locked : LayerState.Unlocked)
                    | (layer.IsFrozen ? LayerState.Frozen : LayerState.UnFrozen);
            }
        }

        /// <summary>
        /// Sets the state of the specified layer.
        /// </summary>
        /// <param name="layerName">The name of the layer.</param>
        /// <param name="layerstate">The state of the layer.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetLayerState(string layerName, LayerState layerstate)
        {
            Database database = HostApplicationServices.WorkingDatabase;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                ObjectId layerId = ((LayerTable)transaction.GetObject(database.LayerTableId, OpenMode.ForRead))[layerName];
                // The record is opened for write even when only Current is requested.
                var layer = (LayerTableRecord)transaction.GetObject(layerId, OpenMode.ForWrite);
                // Current only makes this the database's current layer; no flag ever clears
                // Clayer.
                if ((layerstate & LayerState.Current) != 0) database.Clayer = layerId;
                // Flags are applied in this order, so a mask holding both flags of a pair ends
                // with the second one: Visible | Invisible turns the layer off, Locked | Unlocked
                // unlocks it and Frozen | UnFrozen thaws it. Properties whose flags are absent
                // keep their value.
                if ((layerstate & LayerState.Visible) != 0) layer.IsOff = false;
                if ((layerstate & LayerState.Invisible) != 0) layer.IsOff = true;
                if ((layerstate & LayerState.Locked) != 0) layer.IsLocked = true;
                if ((layerstate & LayerState.Unlocked) != 0) layer.IsLocked = false;
                if ((layerstate & LayerState.Frozen) != 0) layer.IsFrozen = true;
                if ((layerstate & LayerState.UnFrozen) != 0) layer.IsFrozen = false;
                transaction.Commit();
            }
        }

        #endregion // Methods
    }
}
