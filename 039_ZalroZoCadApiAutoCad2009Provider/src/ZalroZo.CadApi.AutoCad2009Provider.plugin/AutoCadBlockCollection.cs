/*
 * Keeps block definitions in the working AutoCAD database through the managed API. Each method
 * opens its own transaction on HostApplicationServices.WorkingDatabase and looks the name up in
 * the block table. Only the methods that change something commit, so a read-only transaction
 * simply ends when it is disposed. AddFromFile instead reads a DWG file into a side database and
 * inserts all of it as a block.
 */
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.Repositories;
using ZalroZo.EntityModel;
using Talrovel.Util;

namespace ZalroZo.CadApi.AutoCadProvider
{
    class AutoCadBlockCollection : CadBlockRepository
    {
        public override bool ExistsBlock(string blockName)
        {
            Database database = HostApplicationServices.WorkingDatabase;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                return ((BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead)).Has(blockName);
            }
        }

        public override void Add(CadBlock block)
        {
            Database database = HostApplicationServices.WorkingDatabase;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                // The new record gets only the name and base point, so it starts as an empty
                // definition.
                var blockDefinition = new BlockTableRecord { Name = block.Name, Origin = block.BasePoint };
                ((BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForWrite)).Add(blockDefinition);
                // Registers the record with the transaction; without the Commit below, disposing
                // the transaction would roll the addition back.
                transaction.AddNewlyCreatedDBObject(blockDefinition, true);
                transaction.Commit();
            }
        }


        public override string AddFromFile(string fileName)
        {
            // The block is named after the file: a path ending in Valve.dwg gives Valve.
            string blockName = Path.GetFileNameWithoutExtension(fileName);
            using (var blockDatabase = new Database(false, true))
            {
                blockDatabase.ReadDwgFile(fileName, FileShare.Read, true, string.Empty);
                HostApplicationServices.WorkingDatabase.Insert(blockName, blockDatabase, true);
            }
            return blockName;
        }

        public override void RemoveBlockName(string blockName)
        {
            Database database = HostApplicationServices.WorkingDatabase;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                var blockTable = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead);
                transaction.GetObject(blockTable[blockName], OpenMode.ForWrite).Erase();
                transaction.Commit();
            }
        }


        protected override CadBlock GetBlockFromDocument(string blockName)
        {
            
            return null;
        }
    }
}
