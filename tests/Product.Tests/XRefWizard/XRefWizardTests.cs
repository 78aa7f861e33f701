/*
 * The model tests build XRefModel directly with a progress object and the building CadDocument,
 * write floor drawings through WriteDrawing and call ArrangeDrawings. The view-model tests instead
 * start the studio, add floor entities to the building, make it the active document and resolve
 * XRefViewModel from the container. Each test instance writes its drawings to its own temp folder,
 * made in the constructor and deleted in Dispose. Placement is checked on the rounded insertion
 * points of the resulting vdInsert entities. The lowest floor is inserted at the origin, and each
 * higher plan is shifted to line up on the left with it and sit a gap above its top.
 */
using System;
using System.IO;
using System.Linq;
using Product.Tests.Product;
using VectorDraw.Professional.Components;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using Talrovel.Services.UserInterface;
using Unity;
using Xunit;
using ZalroZo;
using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.Services.CadApi;
using ZalroZo.CadEditor.XRefWizard.Commands;
using ZalroZo.Engine.ServiceLocator;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.CadEditor.XRefWizard;
using ZalroZo.CadEditor.XRefWizard.Calculator;
using ZalroZo.CadEditor.XRefWizard.Enums;

namespace Product.Tests.XRefWizard
{
    /// <summary>
    /// The XRef wizard (009) without its WPF pages: floor drawings (files of the VectorDraw stand-in) arranged one above
    /// the other in floor order and inserted into the drawing, the metres per drawing unit; the wizard's view model as the
    /// studio's container makes it for the active drawing, with the floors of its building, and SetXRef's execution.
    /// </summary>
    [Collection("ApplicationCore")]
    public class XRefWizardTests : IDisposable
    {
        /// <summary>
        /// Holds the drawing files written by WriteDrawing and is unique per test instance.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "XRefWizard" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The building drawing receives the inserts and block definitions. Tests read them back
        /// through its IntViewer's active paper-space document.
        /// </summary>
        private readonly CadDocument _building = new CadDocument { Name = "Gebaeude" };

        /// <summary>
        /// FloorNumber, not the order in which drawings are added, decides the stacking.
        /// </summary>
        private readonly FloorItem _groundFloor = new FloorItem { FloorLabel = "EG", FloorNumber = 0 };

        private readonly FloorItem _firstFloor = new FloorItem { FloorLabel = "1.OG", FloorNumber = 1 };

        public XRefWizardTests()
        {
            Directory.CreateDirectory(_directory);
        }

        public void Dispose()
        {
            Directory.Delete(_directory, true);
        }

        /// <summary>
        /// A drawing (in metres unless other units are given) whose model space holds the two corners of its floor plan.
        /// </summary>
        private DrawingItem WriteDrawing(string name, FloorItem floor, double left, double bottom, double right, double top, vdDocument.InsUnitsEnum units = vdDocument.InsUnitsEnum.m)
        {
            // Only two points go into model space, so the extents that placement works from are
            // exactly the given corners.
            var drawing = new vdDocumentComponent();
            drawing.Document.InsUnits = units;
            drawing.Model.Entities.AddItem(new vdPoint(left, bottom, 0.0));
            drawing.Model.Entities.AddItem(new vdPoint(right, top, 0.0));
            string file = Path.Combine(_directory, name);
            // The file is saved as R15 DWG, and the model reads it back from disk by FileName.
            drawing.SaveAs(file, enumDrawingType.vdDrawingDwg, vdConstants.vdWriteDrawingTypes.VectorDrawR15Dwg);
            return new DrawingItem { FileName = file, Name = name, Floor = floor };
        }

        private static double[] Coordinates(vdInsert insert)
        {
            // Rounded to nine places so sums such as 12.0 + 1.2 compare exactly with 12.2.
            return new[] { Math.Round(insert.InsertionPoint.x, 9), Math.Round(insert.InsertionPoint.y, 9) };
        }

        [Fact]
        public void TwoFloorDrawingsAreInsertedAsBlocksOneAboveTheOtherInFloorOrder()
        {
            var model = new XRefModel(new Fortschritt())
            {
                CadDocument = _building,
                ArrangeType = ArrangeTypes.Range,
                BindingType = BindingTypes.AsBlock,
            };
            // OG is added before EG, yet it ends up above EG, so sorting by floor number decides
            // the result.
            model.SelectedDrawingFileNamesToImport.Add(WriteDrawing("OG.dwg", _firstFloor, 2.0, 1.0, 22.0, 13.0));
            model.SelectedDrawingFileNamesToImport.Add(WriteDrawing("EG.dwg", _groundFloor, 0.0, 0.0, 20.0, 12.0));

            model.ArrangeDrawings();

            vdInsert[] inserts = _building.IntViewer.GetActivePaperSpaceDocument().ActiveLayOut.GetEntities<vdInsert>().ToArray();
            // Blocks are named after the file name without its extension.
            Assert.Equal(new[] { "EG", "OG" }, inserts.Select(insert => insert.Block.Name));
            // EG stays in place; OG's plan (2..22 x 1..13) goes above it, a tenth of the highest plan (1.2 m) apart.
            Assert.Equal(new[] { 0.0, 0.0 }, Coordinates(inserts[0]));
            // The x of -2 cancels OG's left edge at 2, so its plan starts at x 0 like EG's.
            Assert.Equal(new[] { -2.0, 12.2 }, Coordinates(inserts[1]));
            // The block holds the two points written into the drawing's model space.
            Assert.Equal(2, inserts[1].Block.Entities.Count);
            // The building holds one block definition per inserted drawing.
            Assert.Equal(new[] { "EG", "OG" }, _building.Blocks.Select(block => block.Name).OrderBy(name => name));
        }

        [Fact]
        public void ADrawingAttachedAsXrefIsAReferenceOfTheDrawingInModelSpace()
        {
            var model = new XRefModel(new Fortschritt()) { CadDocument = _building, ArrangeType = ArrangeTypes.Range, BindingType = BindingTypes.AsXref };
            DrawingItem drawing = WriteDrawing("KG.dwg", _groundFloor, 5.0, 5.0, 25.0, 17.0);
            model.SelectedDrawingFileNamesToImport.Add(drawing);

            model.ArrangeDrawings();

            // As an xref, the drawing's file path is recorded in the building's References, and
            // its single insert lies in model space.
            Assert.Equal(new[] { drawing.FileName }, _building.References);
            vdInsert insert = _building.IntViewer.GetActivePaperSpaceDocument().Document.Model.GetEntities<vdInsert>().Single();
            // A lone drawing is the lowest floor, so it is inserted at the origin even though its
            // plan starts at 5,5.
            Assert.Equal(new[] { 0.0, 0.0 }, Coordinates(insert));
        }

        [Theory]
        [InlineData(BindingTypes.AsBlock)]
        [InlineData(BindingTypes.AsXref)]
        public void APlanInCentimetresIsInsertedScaledToMetresAboveTheFloorBelow(BindingTypes bindingType)
        {
            var model = new XRefModel(new Fortschritt()) { CadDocument = _building, ArrangeType = ArrangeTypes.Range, BindingType = bindingType };
            model.SelectedDrawingFileNamesToImport.Add(WriteDrawing("EG.dwg", _groundFloor, 0.0, 0.0, 20.0, 12.0));
            // In Cm one drawing unit is 0.01 m, so this plan measures 18 by 12 m.
            model.SelectedDrawingFileNamesToImport.Add(WriteDrawing("OG.dwg", _firstFloor, 500.0, 100.0, 2300.0, 1300.0, vdDocument.InsUnitsEnum.Cm));

            model.ArrangeDrawings();

            // OG's plan (500..2300 x 100..1300 cm) at scale 0.01 lands at 0..18 x 13.2..25.2 m, 1.2 m above EG.
            vdInsert upper = _building.IntViewer.GetActivePaperSpaceDocument().Document.Model.GetEntities<vdInsert>()[1];
            // The x of -5 moves the scaled left edge at 5 to 0. The y of 12.2 lifts the scaled
            // bottom edge at 1 to 13.2.
            Assert.Equal(new[] { -5.0, 12.2 }, Coordinates(upper));
            // The unit conversion is carried as the insert's scale on all three axes.
            Assert.Equal(new[] { 0.01, 0.01, 0.01 }, new[] { upper.Xscale, upper.Yscale, upper.Zscale });
        }

        /// <summary>
        /// The studio with the building drawing active and floors of the given numbers in it; the wizard's view model
        /// as the container makes it for SetXRef.
        /// </summary>
        private XRefViewModel StartWizardOnBuilding(params int[] floorNumbers)
        {
            ApplicationCore core = Studio.StudioPluginFolderTests.StartInStudioFolder();
            // Registered before Resolve below, which builds the view model from the container.
            core.Container.RegisterInstance<IProgressIndicator>(new Fortschritt());
            foreach (int floorNumber in floorNumbers)
            {
                // Floors are added in the order given, and the wizard lists them sorted, as the
                // next test shows.
                ServiceLocatorEngine.Instance.GetService<CadEntityManager>(_building).AddEntity(new EtagenEntity(floorNumber, floorNumber * 3.0, 3.0));
            }
            // The building must be the active document before Resolve, because the view model is
            // made for the active drawing.
            core.DocumentWorkspace = new CadDocumentWorkspace(new CadApplication { ActiveDocument = _building });
            return core.Container.Resolve<XRefViewModel>();
        }

        [Fact]
        public void TheWizardOffersTheFloorsOfTheBuilding()
        {
            XRefViewModel viewModel = StartWizardOnBuilding(1, -1, 0);

            // Floors come back sorted by number and labelled from it: -1 is 1.UG, 0 is EG and 1 is
            // 1.OG.
            Assert.Equal(new[] { "1.UG", "EG", "1.OG" }, viewModel.AvailableFloors.Select(floor => floor.FloorLabel));
        }

        [Fact]
        public void SetXRefInsertsTheChosenDrawingsOfTwoFloorsIntoTheActiveDrawingOnceWhenTheWizardFinishes()
        {
            XRefViewModel viewModel = StartWizardOnBuilding(0, 1);
            viewModel.BindingType = BindingTypes.AsBlock;
            // With floors 0 and 1 added, AvailableFloors[0] is EG and AvailableFloors[1] is 1.OG.
            viewModel.SelectedDrawingFileNamesToImport.Add(WriteDrawing("EG.dwg", viewModel.AvailableFloors[0], 0.0, 0.0, 20.0, 12.0));
            viewModel.SelectedDrawingFileNamesToImport.Add(WriteDrawing("OG.dwg", viewModel.AvailableFloors[1], 0.0, 0.0, 20.0, 12.0));
            DrawingItem entfernt = WriteDrawing("DG.dwg", viewModel.AvailableFloors[1], 0.0, 0.0, 20.0, 12.0);
            viewModel.SelectedDrawingFileNamesToImport.Add(entfernt);
            // Deleting DG takes it out of the selection again, so only EG and OG are inserted.
            viewModel.DeleteDrawingCommand.Execute(entfernt);

            // The wizard (WPF) has been shown as the command's input; the command runs on its choices.
            new SetXRefCommand(null, viewModel).ExecuteNonInteractive();

            vdInsert[] inserts = _building.IntViewer.GetActivePaperSpaceDocument().ActiveLayOut.GetEntities<vdInsert>().ToArray();
            Assert.Equal(new[] { "EG", "OG" }, inserts.Select(insert => insert.Block.Name));
            // Both plans span 0..20 x 0..12, so OG needs no x shift and goes to y 12 + 1.2 = 13.2.
            Assert.Equal(new[] { 0.0, 13.2 }, Coordinates(inserts[1]));
        }

        [Fact]
        public void UpOnTheFloorOrderPageMovesTheDrawingAFloorUpToTheHighest()
        {
            XRefViewModel viewModel = StartWizardOnBuilding(0, 1, 2, 3);
            // With floors 0 to 3, index 1 is 1.OG, which is the starting floor.
            viewModel.SelectedDrawingItem = new DrawingItem { Floor = viewModel.AvailableFloors[1] };

            string[] floors = Enumerable.Range(0, 3).Select(i =>
            {
                // Each click moves the drawing one floor up. At the highest floor, 3.OG, a further
                // click leaves it there without wrapping or throwing.
                viewModel.ClickButtonUpperCommand.Execute(null);
                return viewModel.SelectedDrawingItem.Floor.FloorLabel;
            }).ToArray();

            Assert.Equal(new[] { "2.OG", "3.OG", "3.OG" }, floors);
        }

        [Theory]
        [InlineData(vdDocument.InsUnitsEnum.Mm, 0.001)]
        [InlineData(vdDocument.InsUnitsEnum.Hmm, 1e9)]
        public void TheMetresPerDrawingUnitFollowTheDrawingsUnits(vdDocument.InsUnitsEnum units, double metres)
        {
            var drawing = new vdDocument { InsUnits = units };

            // MeasurementConvert takes its factor from InsUnits; for millimetres that is 0.001
            // metres per unit.
            Assert.Equal(metres, drawing.MeasurementConvert());
        }
    }
}
