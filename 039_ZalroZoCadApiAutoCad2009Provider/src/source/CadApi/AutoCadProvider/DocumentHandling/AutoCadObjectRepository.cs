using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Interop;
using Teigha.Geometry;
using ZalroZo.CadApi.Repositories;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.AutoCadProvider.Adapter;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.AutoCadProvider.GraphicPrimitives;
using System.Runtime.CompilerServices;

namespace ZalroZo.CadApi.AutoCadProvider.DocumentHandling
{
    /// <summary>
    /// This class is used to work with an ObjectDatabase, it will return 
    /// specifiedObjects as Cad-Object-Instances.
    /// </summary>
    internal class AutoCadObjectRepository : CadObjectRepository
    {
        #region Properties

        /// <summary>
        /// Read anew on every access, so results follow a switch of the active document. Throws
        /// InvalidCastException if BaseApplication is not an AutoCadCompatibleApplication.
        /// </summary>
        public AutoCadDocument CadDocument
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ((AutoCadCompatibleApplication)BaseApplication).ActiveDocument; }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Erases the specified handle.
        /// </summary>
        /// <param name="handle">The handle.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Erase(CadHandle handle)
        {
            // A single handle goes through the batch overload, so it uses one transaction too.
            Erase(new[] { handle });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetAttribute(CadBlockReference cadBlockReference, string tagText, string valueText)
        {
            Database database = HostApplicationServices.WorkingDatabase;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                var blockReference = (BlockReference)transaction.GetObject(GetObjectId(database, cadBlockReference.Handle), OpenMode.ForRead);
                // Every attribute is opened for write. Each one whose tag matches, ignoring case,
                // gets the value. Without a matching tag nothing changes, but the transaction is
                // still committed.
                foreach (ObjectId attributeId in blockReference.AttributeCollection)
                {
                    var attribute = (AttributeReference)transaction.GetObject(attributeId, OpenMode.ForWrite);
                    if (string.Equals(attribute.Tag, tagText, StringComparison.OrdinalIgnoreCase))
                    {
                        attribute.TextString = valueText;
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Removes the cad objects with the specified handle collection from the database.
        /// </summary>
        /// <param name="handles">The collection of handles to reference those cad 
        /// objects that shall be erased.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Erase(IEnumerable<CadHandle> handles)
        {
            Database database = HostApplicationServices.WorkingDatabase;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                foreach (CadHandle handle in handles)
                {
                    // All erases share one transaction. If any lookup or erase throws, the
                    // transaction is disposed without a commit and none of the erases take effect.
                    transaction.GetObject(GetObjectId(database, handle), OpenMode.ForWrite).Erase();
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Returns the cad object with the specified 2d-position or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override CadGraphicObject TryGetCadObject(Point3d position)
        {
            // Returns the first object in model-space order whose bounding box contains the
            // position, or null when none does.
            return CadDocument.ModelSpace.GetGraphicObjects().FirstOrDefault(graphicObject => graphicObject.GetBoundingBox().IsInBoundingBox(position));
        }

        /// <summary>
        /// Tries the get cad objects with the specified handle collection.
        /// </summary>
        /// <param name="handles">The collection of handles to reference those cad 
        /// objects to be returned.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IEnumerable<CadGraphicObject> TryGetCadObjects(IEnumerable<CadHandle> handles)
        {
            // Handles without an object are dropped. ToList runs the lookups now, so model space
            // is not queried again on each enumeration.
            return handles.Select(CadDocument.ModelSpace.GetGraphicObject).Where(graphicObject => graphicObject != null).ToList();
        }

        /// <summary>
        /// The id of the object with the handle in the database.
        /// </summary>
        private static ObjectId GetObjectId(Database database, CadHandle handle)
        {
            // Handle values are hexadecimal text, so "1A" gives 26. A non-hex string throws
            // FormatException.
            return database.GetObjectId(false, new Handle(Convert.ToInt64(handle.Value, 16)), 0);
        }

        #endregion // Methods
    }
}
