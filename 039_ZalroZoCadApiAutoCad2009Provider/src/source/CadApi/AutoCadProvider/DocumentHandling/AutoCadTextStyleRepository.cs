/*
 * Creates, updates, reads and activates text styles in AutoCAD's working database by name.
 * AddOrUpdate and TryGetTextStyle map the studio's font name to the style's FileName and its
 * height to TextSize, so a style written by one is read back with the same values by the other.
 * Each call runs in its own transaction.
 */
using Autodesk.AutoCAD.DatabaseServices;
using ZalroZo.CadApi.Repositories;
using ZalroZo.CadApi.GraphicPrimitives;
using Autodesk.AutoCAD.ApplicationServices;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using TextStyleTable = Autodesk.AutoCAD.DatabaseServices.TextStyleTable;

namespace ZalroZo.CadApi.AutoCadProvider.DocumentHandling
{
    public class AutoCadTextStyleRepository : TextStyleRepository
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

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddOrUpdate(CadTextStyle newTextStyle)
        {
            Database database = HostApplicationServices.WorkingDatabase;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                // The table is opened for write up front, whether the style is added or only
                // updated.
                var textStyleTable = (TextStyleTable)transaction.GetObject(database.TextStyleTableId, OpenMode.ForWrite);
                TextStyleTableRecord textStyle;
                if (textStyleTable.Has(newTextStyle.TextStyleName))
                {
                    textStyle = (TextStyleTableRecord)transaction.GetObject(textStyleTable[newTextStyle.TextStyleName], OpenMode.ForWrite);
                }
                else
                {
                    textStyle = new TextStyleTableRecord { Name = newTextStyle.TextStyleName };
                    textStyleTable.Add(textStyle);
                    transaction.AddNewlyCreatedDBObject(textStyle, true);
                }
                // Font file and size are set on both existing and new styles; other properties of
                // an existing style keep their values.
                textStyle.FileName = newTextStyle.FontName;
                textStyle.TextSize = newTextStyle.Height;
                transaction.Commit();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override CadTextStyle TryGetTextStyle(string styleID)
        {
            Database database = HostApplicationServices.WorkingDatabase;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                var textStyleTable = (TextStyleTable)transaction.GetObject(database.TextStyleTableId, OpenMode.ForRead);
                if (!textStyleTable.Has(styleID))
                {
                    // A missing style gives null rather than an exception.
                    return null;
                }
                var textStyle = (TextStyleTableRecord)transaction.GetObject(textStyleTable[styleID], OpenMode.ForRead);
                return new CadTextStyle(textStyle.Name, textStyle.FileName) { Height = textStyle.TextSize };
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ActivateTextStyle(string styleID)
        {
            Database database = HostApplicationServices.WorkingDatabase;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                // The style must exist, since the table indexer is used without a check; the
                // commit makes it the database's current text style.
                database.Textstyle = ((TextStyleTable)transaction.GetObject(database.TextStyleTableId, OpenMode.ForRead))[styleID];
                transaction.Commit();
            }
        }

        #endregion
    }
}
