using System.Globalization;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Teigha.Geometry;
using Unity;
using Xunit;
using ZalroZo;
using ZalroZo.CadApi;
using ZalroZo.CadApi.AutoCadProvider;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.Repositories;
using ZalroZo.CadApi.Services.CadApi;
using Product.Tests.Product;
using Product.Tests.Studio;
using Talrovel.Services.UserInterface;

namespace Product.Tests.AutoCad
{
    /// <summary>
    /// The AutoCAD provider (039) as the studio loads it, over the AutoCAD stand-in: its repositories work on the
    /// database of the active drawing, its drawing sends AutoCAD's commands.
    /// </summary>
    [Collection("ApplicationCore")]
    public class AutoCadProviderTests
    {
        [Fact]
        public void ALayerCreatedFrozenAndRenamedThroughTheLayerRepositoryIsReadBackSo()
        {
            ApplicationCore core = StudioPluginFolderTests.StartInStudioFolder();
            Application.DocumentManager.Add("acad.dwt");
            var layers = core.Container.Resolve<LayerRepository>();

            layers.GetOrCreateLayer("TW-Leitung");
            layers.FreezeLayer("TW-Leitung");
            layers.RenameLayer("TW-Leitung", "TWW-Leitung");

            CadLayer layer = layers.GetLayer("TWW-Leitung");
            Assert.True(layer.Frozen);
            Assert.True(layer.Visible);
            Assert.False(layers.ExistsLayer("TW-Leitung"));
            Assert.Equal(new[] { "0", "TWW-Leitung" }, layers.GetHashSetOfAllLayerIDs());
        }

        [Fact]
        public void ATextStyleAddedThroughTheTextStyleRepositoryIsFound()
        {
            ApplicationCore core = StudioPluginFolderTests.StartInStudioFolder();
            Application.DocumentManager.Add("acad.dwt");
            var textStyles = core.Container.Resolve<TextStyleRepository>();

            textStyles.AddOrUpdate(new CadTextStyle("Beschriftung", "arial.ttf") { Height = 2.5 });

            CadTextStyle textStyle = textStyles.TryGetTextStyle("BESCHRIFTUNG");
            Assert.Equal(new object[] { "Beschriftung", "arial.ttf", 2.5 }, new object[] { textStyle.TextStyleName, textStyle.FontName, textStyle.Height });
            Assert.Null(textStyles.TryGetTextStyle("Bemaßung"));
        }
    
        [Fact]
        public void AnEntitysXDataAndAPointSerialisedForAutoCadAreReadBack()
        {
            var point = new CadPoint(new Point3d(1.5, -2, 3)) { Handle = new CadHandle("2A"), LayerID = "TW-Punkte" };
            point.XData["ZALROZO"] = "Entnahmestelle Küche";
            point.XData["DPNI"] = "17";
            var written = new DataTransferObjectToCOM();
            new AutoCadPoint { Source = point }.Serialize(written);

            var read = new AutoCadPoint();
            var drawing = new CadDocument();
            read.DeSerialize(drawing, new DataTransferObjectFromCOM
            {
                Strings = written.stringList.ToArray(), Doubles = written.doubleList.ToArray(), Bytes = written.byteList.ToArray(),
                stringListCount = written.stringIndex, doubleListCount = written.doubleIndex, byteListCount = written.byteIndex,
            });

            Assert.Equal(new object[] { "2A", "TW-Punkte", new Point3d(1.5, -2, 3), drawing },
                new object[] { read.Point.Handle.Value, read.Point.LayerID, read.Point.Position, read.Point.CadDocument });
            Assert.Equal(point.XData, read.Point.XData);
        }

        [Fact]
        public void AnEntityMovedAndRotatedThroughTheDrawingReachesAutoCadAsTheProviderSendsIt()
        {
            Document drawing = Application.DocumentManager.Add("acad.dwt");
            ObjectId symbol = AddBlockReference(drawing, new Point3d(2, 3, 0));
            var document = new AutoCadDocument { _AcadDocument = (AutoCAD.AcadDocument)drawing.AcadDocument };
            // The user selected the symbol in AutoCAD.
            drawing.Editor.SetImpliedSelection(new[] { symbol });

            document.Move();
            document.Rotate();

            Assert.Equal(new[] { symbol.Handle.ToString() }, document.GetSelectedHandles());
            Assert.Equal(new[] { "_.MOVE ", "_.ROTATE " }, drawing.SentStrings);
        }

        [Fact]
        public void ZoomingToAnEntityCentresAutoCadsViewOnItWithAtLeastTheMinimumWidthInInvariantNumbers()
        {
            Document drawing = Application.DocumentManager.Add("acad.dwt");
            ObjectId symbol = AddBlockReference(drawing, new Point3d(2.5, 3, 0));
            var document = new AutoCadDocument { _AcadDocument = (AutoCAD.AcadDocument)drawing.AcadDocument };
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                document.Zoom(new CadHandle(symbol.Handle.ToString()), 1, 0.75);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }

            Assert.Equal(new[] { "_.ZOOM _C *2.5,3,0 0.75 " }, drawing.SentStrings);
        }

        [Fact]
        public void EditTextStylesAndTheUndoStepOfConvertCommandOnAnAutoCadDrawingAreSentToAutoCad()
        {
            ApplicationCore core = StudioPluginFolderTests.StartInStudioFolder();
            // The studio's main window registers its progress indicator.
            core.Container.RegisterInstance<IProgressIndicator>(new Fortschritt());
            Document drawing = Application.DocumentManager.Add("acad.dwt");
            var document = new AutoCadDocument { _AcadDocument = (AutoCAD.AcadDocument)drawing.AcadDocument };
            core.DocumentWorkspace = new CadDocumentWorkspace(new CadApplication { ActiveDocument = document });

            Assert.True(core.CommandManager.ExecuteCommand("EditTextStyles"));
            Assert.True(core.CommandManager.ExecuteCommand("ConvertCommand"));

            Assert.Equal(new[] { "_.STYLE ", "_.UNDO _BE ", "_.UNDO _E " }, drawing.SentStrings);
        }

        private static ObjectId AddBlockReference(Document drawing, Point3d position)
        {
            using (Transaction transaction = drawing.Database.TransactionManager.StartTransaction())
            {
                var blockTable = (BlockTable)transaction.GetObject(drawing.Database.BlockTableId, OpenMode.ForWrite);
                var block = new BlockTableRecord { Name = "Zapfstelle" };
                blockTable.Add(block);
                var modelSpace = (BlockTableRecord)transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                ObjectId blockReference = modelSpace.AppendEntity(new BlockReference(position, block.ObjectId));
                transaction.Commit();
                return blockReference;
            }
        }
    }
}
