/*
 * Tests the AutoCAD provider against an in-process AutoCAD document manager: drawings are made
 * with DocumentManager.Add, wrapped as AutoCadDocument over their AcadDocument, and the commands
 * the provider issues are checked as the strings collected in the drawing's SentStrings.
 * Repository tests resolve LayerRepository or TextStyleRepository from the studio's container
 * after a drawing has been added, so that they act on that active drawing. AutoCadDrawingsVersion
 * is registered under the provider's name so that opening a project's drawings goes through
 * DocumentManager.Open. The ApplicationCore collection keeps xUnit from running these tests in
 * parallel with others that start the studio.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Teigha.Geometry;
using Unity;
using Xunit;
using ZalroZo;
using ZalroZo.CadApi;
using ZalroZo.CadApi.AutoCadProvider;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.DwgDocumentProvider;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.Repositories;
using ZalroZo.CadApi.Services.CadApi;
using Product.Tests.Product;
using Product.Tests.Studio;
using Talrovel.Services.UserInterface;
using DocumentEventArgs = ZalroZo.Engine.DocumentModel.DocumentEventArgs;
using Project = ZalroZo.Engine.DocumentModel.Project;
using Workspace = ZalroZo.Engine.DocumentModel.Workspace;
using ZalroZo.UI.WPF.Views.Container;

namespace Product.Tests.AutoCad
{
    /// <summary>
    /// AutoCAD's version as the studio starts it, with an application that opens each drawing file in AutoCAD (its
    /// stand-in) as <see cref="AutoCadCompatibleApplication.OpenFile"/> does: that class names WPF types, which Mono cannot load.
    /// </summary>
    internal class AutoCadDrawingsVersion : CadVersion
    {
        /// <summary>
        /// Opens each drawing through AutoCAD's document manager and wraps it in an AutoCadDocument
        /// in place of the application class that needs WPF.
        /// </summary>
        private class AutoCadDrawingsApplication : CadApplication
        {
            public override CadDocument OpenFile(IDwgDocument engineDocument)
            {
                // The engine document's CAD name is the path to open, and false opens it for
                // writing rather than read-only.
                Document drawing = Application.DocumentManager.Open(engineDocument.CadDocument.Name, false);
                // Copying the opened drawing's Name lets later lookups by file name, such as
                // Path.GetFileName in the tests, match AutoCAD's document.
                var document = new AutoCadDocument { Name = drawing.Name, _AcadDocument = (AutoCAD.AcadDocument)drawing.AcadDocument };
                // AddDocument hands the wrapper to the base CadApplication before it is returned.
                AddDocument(document);
                return document;
            }
        }

        /// <summary>
        /// Returns true unconditionally, so this version is always reported as available on the
        /// test machine.
        /// </summary>
        public override bool IsInstalled()
        {
            return true;
        }

        /// <summary>
        /// Each call starts a new application with no open documents of its own.
        /// </summary>
        public override ICadApplication CreateAndStartApplication()
        {
            return new AutoCadDrawingsApplication();
        }
    }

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
            // The new drawing from acad.dwt becomes the active drawing, whose database the
            // repository resolved next works on.
            Application.DocumentManager.Add("acad.dwt");
            var layers = core.Container.Resolve<LayerRepository>();

            layers.GetOrCreateLayer("TW-Leitung");
            layers.FreezeLayer("TW-Leitung");
            layers.RenameLayer("TW-Leitung", "TWW-Leitung");

            CadLayer layer = layers.GetLayer("TWW-Leitung");
            // Freezing a layer does not hide it here: Frozen and Visible are separate flags, and
            // both read true.
            Assert.True(layer.Frozen);
            Assert.True(layer.Visible);
            Assert.False(layers.ExistsLayer("TW-Leitung"));
            // Only the template's layer "0" and the new name remain; renaming does not leave the
            // old name behind.
            Assert.Equal(new[] { "0", "TWW-Leitung" }, layers.GetHashSetOfAllLayerIDs());
        }

        [Fact]
        public void ATextStyleAddedThroughTheTextStyleRepositoryIsFound()
        {
            ApplicationCore core = StudioPluginFolderTests.StartInStudioFolder();
            Application.DocumentManager.Add("acad.dwt");
            var textStyles = core.Container.Resolve<TextStyleRepository>();

            textStyles.AddOrUpdate(new CadTextStyle("Beschriftung", "arial.ttf") { Height = 2.5 });

            // The lookup uses the upper-case name and still finds "Beschriftung", returning the
            // name as it was stored.
            CadTextStyle textStyle = textStyles.TryGetTextStyle("BESCHRIFTUNG");
            Assert.Equal(new object[] { "Beschriftung", "arial.ttf", 2.5 }, new object[] { textStyle.TextStyleName, textStyle.FontName, textStyle.Height });
            // A style that was never added yields null, not an exception.
            Assert.Null(textStyles.TryGetTextStyle("Bemaßung"));
        }
    
        [Fact]
        public void AnEntitysXDataAndAPointSerialisedForAutoCadAreReadBack()
        {
            var point = new CadPoint(new Point3d(1.5, -2, 3)) { Handle = new CadHandle("2A"), LayerID = "TW-Punkte" };
            point.XData["ZALROZO"] = "Entnahmestelle Küche";
            point.XData["DPNI"] = "17";
            // Serialize fills three typed lists (strings, doubles, bytes) and advances an index
            // for each.
            var written = new DataTransferObjectToCOM();
            new AutoCadPoint { Source = point }.Serialize(written);

            var read = new AutoCadPoint();
            var drawing = new CadDocument();
            // The reader gets the lists as arrays along with the counts the writer reached, as
            // data coming back from COM.
            read.DeSerialize(drawing, new DataTransferObjectFromCOM
            {
                Strings = written.stringList.ToArray(), Doubles = written.doubleList.ToArray(), Bytes = written.byteList.ToArray(),
                stringListCount = written.stringIndex, doubleListCount = written.doubleIndex, byteListCount = written.byteIndex,
            });

            // The drawing passed to DeSerialize becomes the read point's CadDocument, next to the
            // round-tripped handle, layer and position.
            Assert.Equal(new object[] { "2A", "TW-Punkte", new Point3d(1.5, -2, 3), drawing },
                new object[] { read.Point.Handle.Value, read.Point.LayerID, read.Point.Position, read.Point.CadDocument });
            // Both XData entries survive the round trip with their keys and values.
            Assert.Equal(point.XData, read.Point.XData);
        }

        [Fact]
        public void AnEntityMovedAndRotatedThroughTheDrawingReachesAutoCadAsTheProviderSendsIt()
        {
            Document drawing = Application.DocumentManager.Add("acad.dwt");
            // The block reference gives AutoCAD a selectable entity with a handle.
            ObjectId symbol = AddBlockReference(drawing, new Point3d(2, 3, 0));
            var document = new AutoCadDocument { _AcadDocument = (AutoCAD.AcadDocument)drawing.AcadDocument };
            // The user selected the symbol in AutoCAD.
            drawing.Editor.SetImpliedSelection(new[] { symbol });

            // Move and Rotate act on AutoCAD's implied selection and send "_.MOVE " and "_.ROTATE
            // ", each ending with a space that acts as Enter.
            document.Move();
            document.Rotate();

            // The selection is reported as the handle strings of the selected entities.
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
            // German culture writes 2.5 as "2,5", so the expected "*2.5,3,0" shows the zoom string
            // is formatted with invariant numbers.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                document.Zoom(new CadHandle(symbol.Handle.ToString()), 1, 0.75);
            }
            finally
            {
                // The culture is restored in finally so that a failing Zoom does not leave German
                // formatting for later tests.
                CultureInfo.CurrentCulture = culture;
            }

            // Expected: centre 2.5,3,0 from the block reference's position, then 0.75, the last
            // argument passed to Zoom.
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
            // Commands run by name act on the workspace's active document, so the wrapper is made
            // active here.
            core.DocumentWorkspace = new CadDocumentWorkspace(new CadApplication { ActiveDocument = document });

            Assert.True(core.CommandManager.ExecuteCommand("EditTextStyles"));
            Assert.True(core.CommandManager.ExecuteCommand("ConvertCommand"));

            // ConvertCommand's work is wrapped in an undo group: "_.UNDO _BE " opens it and
            // "_.UNDO _E " closes it.
            Assert.Equal(new[] { "_.STYLE ", "_.UNDO _BE ", "_.UNDO _E " }, drawing.SentStrings);
        }

        /// <summary>
        /// Opens the project's drawings EG and OG (their files in the project's folder) in the studio (in AutoCAD) and
        /// switches back to EG.
        /// </summary>
        private static Document OpenTwoAndSwitchBackToTheFirst(out ApplicationCore core)
        {
            // Empty files are enough for the project to list both drawings by path.
            string[] files = { Path.Combine(Path.GetTempPath(), "EG.dwg"), Path.Combine(Path.GetTempPath(), "OG.dwg") };
            foreach (string file in files)
            {
                File.WriteAllText(file, "");
            }
            DwgDocument[] drawings = OpenDrawingTests.StartWithProjectOfDrawings(out core, files);
            // Registering must follow the studio start and precede the first Open, so that opening
            // goes through AutoCadDrawingsApplication.
            core.Container.RegisterType<CadVersion, AutoCadDrawingsVersion>(ProviderConstants.Name);
            DocumentsContainer.Instance.Open(drawings[0], DocumentEventArgs.Projektfenster);
            // EG is captured while it is AutoCAD's active drawing, right after the first Open.
            Document eg = Application.DocumentManager.MdiActiveDocument;
            DocumentsContainer.Instance.Open(drawings[1], DocumentEventArgs.Projektfenster);
            // Opening the already open EG again is the switch back that the callers check.
            DocumentsContainer.Instance.Open(drawings[0], DocumentEventArgs.Projektfenster);
            return eg;
        }

        [Fact]
        public void SwitchingBackToAnOpenDrawingMakesItAutoCadsActiveDrawing()
        {
            Document eg = OpenTwoAndSwitchBackToTheFirst(out ApplicationCore core);

            Assert.Equal("EG.dwg", Path.GetFileName(eg.Name));
            Assert.Same(eg, Application.DocumentManager.MdiActiveDocument);
            // Closing the project keeps its drawings and state out of later tests in the
            // collection.
            Workspace.ActiveProject.CloseCommand.Execute(null);
        }

        [Fact]
        public void APointPickedInAutoCadReachesACommandRunByNameOnTheActiveDrawing()
        {
            Document eg = OpenTwoAndSwitchBackToTheFirst(out ApplicationCore core);
            // The queued point answers the command's pick prompt, and ZoomToPoint then sends it as
            // the centre followed by an empty value.
            eg.Editor.PickedPoints.Enqueue(new Point3d(2.5, 3, 0));

            Assert.True(core.CommandManager.ExecuteCommand("ZoomToPoint"));

            Assert.Equal(new[] { "_.ZOOM _C *2.5,3,0  " }, eg.SentStrings);
            Workspace.ActiveProject.CloseCommand.Execute(null);
        }

        [Fact]
        public void ADrawingClosedInTheProjectIsClosedInAutoCadAndTheOtherStaysOpen()
        {
            Document eg = OpenTwoAndSwitchBackToTheFirst(out ApplicationCore core);
            var project = (Project)Workspace.ActiveProject;

            // The first document of the project is EG, opened first.
            project.CloseDocument(project.Documents.First());

            Document og = Application.DocumentManager.MdiActiveDocument;
            Assert.Equal("OG.dwg", Path.GetFileName(og.Name));
            Assert.DoesNotContain(eg, Application.DocumentManager.Cast<Document>());
            Assert.Contains(og, Application.DocumentManager.Cast<Document>());
            Workspace.ActiveProject.CloseCommand.Execute(null);
        }

        /// <summary>
        /// Adds an empty block named Zapfstelle and a reference to it at the given position in
        /// model space.
        /// </summary>
        private static ObjectId AddBlockReference(Document drawing, Point3d position)
        {
            using (Transaction transaction = drawing.Database.TransactionManager.StartTransaction())
            {
                var blockTable = (BlockTable)transaction.GetObject(drawing.Database.BlockTableId, OpenMode.ForWrite);
                var block = new BlockTableRecord { Name = "Zapfstelle" };
                // The block must be in the table before its ObjectId is used for the reference
                // below.
                blockTable.Add(block);
                var modelSpace = (BlockTableRecord)transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                ObjectId blockReference = modelSpace.AppendEntity(new BlockReference(position, block.ObjectId));
                // Without Commit the transaction's changes would be undone when it is disposed.
                transaction.Commit();
                return blockReference;
            }
        }
    }
}
