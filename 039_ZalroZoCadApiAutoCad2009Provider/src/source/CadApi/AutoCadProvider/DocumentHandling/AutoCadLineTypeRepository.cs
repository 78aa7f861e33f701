/*
 * Manages line types in AutoCAD's working database: checking whether one exists, making one
 * current, and adding the two default patterns. Line types are stored under the CadLineType
 * value's ToString name, so the existence check, activation and creation all use the same key.
 * Each operation runs in its own transaction on the working database at call time.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Interop;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.Repositories;
using System;
using System.Runtime.CompilerServices;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;

namespace ZalroZo.CadApi.AutoCadProvider.DocumentHandling
{
    internal class AutoCadLineTypeRepository : LineTypeRepository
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

        /// <summary>
        /// Activates the specified line type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ActivateLineType(CadLineType lineType)
        {
            Database database = HostApplicationServices.WorkingDatabase;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                // The line type must exist, since the table indexer is used without a check;
                // CreateDefaultLineTypes supplies the two defaults.
                database.Celtype = ((LinetypeTable)transaction.GetObject(database.LinetypeTableId, OpenMode.ForRead))[lineType.ToString()];
                transaction.Commit();
            }
        }

        /// <summary>
        /// Exists the line type.
        /// </summary>
        /// <param name="lineType">Type of the line.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool ExistsLineType(CadLineType lineType)
        {
            return ExistsLineType(lineType.ToString());
        }

        /// <summary>
        /// Exists the line type.
        /// </summary>
        /// <param name="lineTypeID">The line type ID.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool ExistsLineType(string lineTypeID)
        {
            Database database = HostApplicationServices.WorkingDatabase;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                return ((LinetypeTable)transaction.GetObject(database.LinetypeTableId, OpenMode.ForRead)).Has(lineTypeID);
            }
        }

        /// <summary>
        /// Creates the default line types.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CreateDefaultLineTypes()
        {
            // Each default is added only when missing, so repeated calls add nothing.
            if (!ExistsLineType(CadLineType.BrokenLine))
            {
                CreateDashedLineType(CadLineType.BrokenLine.ToString());
            }
            if (!ExistsLineType(CadLineType.DashDot))
            {
                CreateDashDotLineType(CadLineType.DashDot.ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateDashedLineType(string lineTypeID)
        {
            // Dash 0.5 then gap 0.25, giving a pattern 0.75 long.
            CreateLineType(lineTypeID, "__ __ __ __", 0.5, -0.25);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateDashDotLineType(string lineTypeID)
        {
            // Dash 0.5, gap 0.25, dot, gap 0.25, giving a pattern 0.5 + 0.25 + 0 + 0.25 = 1.0
            // long.
            CreateLineType(lineTypeID, "__ . __ . __", 0.5, -0.25, 0.0, -0.25);
        }

        /// <summary>
        /// Adds the line type with its description and its dashes (dashes positive, gaps negative, dots 0).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateLineType(string lineTypeID, string description, params double[] dashLengths)
        {
            Database database = HostApplicationServices.WorkingDatabase;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                // NumDashes is set before the loop so the slots written by SetDashLengthAt already
                // exist.
                var lineType = new LinetypeTableRecord { Name = lineTypeID, AsciiDescription = description, NumDashes = dashLengths.Length };
                for (int i = 0; i < dashLengths.Length; i++)
                {
                    lineType.SetDashLengthAt(i, dashLengths[i]);
                    // The pattern length sums absolute values, so gaps count as positive length.
                    lineType.PatternLength += Math.Abs(dashLengths[i]);
                }
                var lineTypeTable = (LinetypeTable)transaction.GetObject(database.LinetypeTableId, OpenMode.ForRead);
                // The table is read-opened and upgraded just before Add. The new record is also
                // registered with the transaction so it is committed with it.
                lineTypeTable.UpgradeOpen();
                lineTypeTable.Add(lineType);
                transaction.AddNewlyCreatedDBObject(lineType, true);
                transaction.Commit();
            }
        }

        #endregion // Methods
    }
}
