/*
 * Runs the Haustechnik commands by name through the studio's command manager on drawings in memory
 * or in a temporary folder. The constructor creates its own folder, starts the core from the
 * studio folder and registers a progress indicator and a user repository in that folder; Dispose
 * deletes the folder. The export tests save a DWG with one text on layer TWW, open it as the
 * active document and register a property dialog whose callback fills in the exporter view model
 * as a user would. The validation test builds floors and checks the exact messages the validator
 * logs.
 */
using System;
using System.IO;
using System.Linq;
using Product.Tests.Product;
using Talrovel.Services.Persistence;
using Talrovel.Services.UserInterface;
using Talrovel.Services.UserInterface.StandardDialogs;
using Teigha.Geometry;
using Unity;
using VectorDraw.Professional.Components;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using Xunit;
using ZalroZo;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.Services.CadApi;
using ZalroZo.Engine.Services.MessageLogger;
using ZalroZo.Engine.ServiceLocator;
using ZalroZo.Engine.ViewModels;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.Haustechnik.LayerModel.Data;
using ZalroZo.Haustechnik.Rohrnetz.GewerkModel;
using ZalroZo.Haustechnik.Services.DrawingValidation;
using ZalroZo.Haustechnik.ViewModels;

namespace Product.Tests.Haustechnik
{
    /// <summary>
    /// The commands of the base Haustechnik plug-in (019) run by name in the studio on a drawing in memory: the export,
    /// the scaling, and the drawing validation with the floors' rule and its options.
    /// </summary>
    [Collection("ApplicationCore")]
    public class HaustechnikCommandTests : IDisposable
    {
        /// <summary>
        /// A new GUID in "N" form, 32 hex digits without dashes, gives each test instance its own
        /// folder.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "HaustechnikCommands" + Guid.NewGuid().ToString("N"));
        private readonly ApplicationCore _core;

        public HaustechnikCommandTests()
        {
            Directory.CreateDirectory(_directory);
            // The core must exist before the registrations below, which go into its container.
            _core = Studio.StudioPluginFolderTests.StartInStudioFolder();
            // The studio's main window registers its progress indicator; the user's settings go to a fresh repository.
            _core.Container.RegisterInstance<IProgressIndicator>(new Fortschritt());
            _core.Container.RegisterInstance<IUserRepository>(new UserRepository(Path.Combine(_directory, "User.storage")));
        }

        public void Dispose()
        {
            Directory.Delete(_directory, true);
        }

        /// <summary>
        /// A new workspace around the drawing makes it the active document that the commands work
        /// on.
        /// </summary>
        private CadDocument OpenDrawing(CadDocument drawing)
        {
            _core.DocumentWorkspace = new CadDocumentWorkspace(new CadApplication { ActiveDocument = drawing });
            return drawing;
        }

        [Fact]
        public void TheExportWritesTheDrawingWithTheLayersOfTheChosenMapping()
        {
            // The drawing's file, as the VectorDraw stand-in writes it.
            var file = new vdDocumentComponent();
            var layer = new vdLayer("TWW");
            file.Layers.AddItem(layer);
            file.Model.Entities.AddItem(new vdText { TextString = "Warmwasser", Layer = layer });
            string input = Path.Combine(_directory, "Grundriss.dwg");
            file.SaveAs(input, VectorDraw.Professional.Constants.enumDrawingType.vdDrawingDwg,
                VectorDraw.Professional.vdPrimaries.vdConstants.vdWriteDrawingTypes.VectorDrawR15Dwg);
            // Only Name is set, pointing at the file saved above.
            OpenDrawing(new CadDocument { Name = input });
            // The customer's mapping in the Haustechnik's data folder.
            var mappings = new LayerMappings();
            mappings.LayerMapping.Add(new LayerMapping { DenCadLayerId = "TWW", UserDefinedLayerId = "Warmwasser" });
            mappings.SaveToFile(Path.Combine(_directory, "Kunde.layermapping.xml"));
            // The exporter lists the mapping files of this folder; the file saved above appears as
            // "Kunde", its name without ".layermapping.xml".
            _core.Container.Resolve<HaustechnikToolbarViewModel>().DatenOrdner = _directory;
            // The callback runs when the command opens its dialog, choosing the mapping and target
            // file in place of the user.
            _core.Container.RegisterInstance<IPropertyDialog>(new Studio.StudioPropertyDialog(dialog =>
            {
                var exporter = (DrawingExporterViewModel)dialog;
                exporter.ActiveMappingTable = exporter.MappingTablesCollection.Single(table => table.MappingName == "Kunde");
                exporter.ExportFileName = Path.Combine(_directory, "Export");
            }));

            Assert.True(_core.CommandManager.ExecuteCommand("ExportDrawing"));

            var exported = new vdDocumentComponent();
            exported.Open(Path.Combine(_directory, "Export.dwg"));
            // The single text now lies on layer Warmwasser, and layer TWW is gone from the
            // exported file.
            Assert.Equal("Warmwasser", exported.Model.Entities.Single().Layer.Name);
            Assert.DoesNotContain("TWW", exported.Layers.Select(l => l.Name));
        }

        [Fact]
        public void AfterTheLastMappingIsDeletedTheExportRunsWithTheStandardMapping()
        {
            var file = new vdDocumentComponent();
            var layer = new vdLayer("TWW");
            file.Layers.AddItem(layer);
            file.Model.Entities.AddItem(new vdText { TextString = "Warmwasser", Layer = layer });
            string input = Path.Combine(_directory, "Grundriss.dwg");
            file.SaveAs(input, VectorDraw.Professional.Constants.enumDrawingType.vdDrawingDwg,
                VectorDraw.Professional.vdPrimaries.vdConstants.vdWriteDrawingTypes.VectorDrawR15Dwg);
            OpenDrawing(new CadDocument { Name = input });
            // An empty mapping is saved so that there is one mapping to delete.
            new LayerMappings().SaveToFile(Path.Combine(_directory, "Kunde.layermapping.xml"));
            _core.Container.Resolve<HaustechnikToolbarViewModel>().DatenOrdner = _directory;
            _core.Container.RegisterInstance<IPropertyDialog>(new Studio.StudioPropertyDialog(dialog =>
            {
                var exporter = (DrawingExporterViewModel)dialog;
                // Deletes the chosen mapping's file before the export; the command must still
                // succeed.
                exporter.DeleteLayerManagerConfigurationCommand.Execute(null);
                exporter.ExportFileName = Path.Combine(_directory, "Export");
            }));

            Assert.True(_core.CommandManager.ExecuteCommand("ExportDrawing"));

            Assert.False(File.Exists(Path.Combine(_directory, "Kunde.layermapping.xml")));
            Assert.True(File.Exists(Path.Combine(_directory, "Export.dwg")));
        }

        [Fact]
        public void TheFloorValidationReportsADoubledNumberAGapAndAFloorHeightOf0AndNothingForAGoodBuilding()
        {
            IMessageLoggerService messageLog = _core.Container.Resolve<IMessageLoggerService>();
            var validator = _core.Container.Resolve<DrawingValidator>();

            // Floors 0, 1, 1, 2 and 4: floor 1 is doubled, floor 3 is missing below 4, and floor 2
            // has a height of 0.
            Validate(validator, new EtagenEntity(0, 0, 3), new EtagenEntity(1, 3, 3), new EtagenEntity(1, 3, 3), new EtagenEntity(2, 6, 0), new EtagenEntity(4, 6, 3));
            // The three messages come in this order: the doubled number, the gap, the height of 0.
            Assert.Equal(new[] { "Die Etagennummer 1 ist mehrfach vergeben.", "Unter der Etage 4 fehlt eine Etage: die Nummerierung ist nicht fortlaufend.", "Die Geschosshöhe der Etage 2 ist 0." },
                messageLog.Messages.Select(message => message.Text));
            // Cleared so that the second run's messages are checked alone.
            messageLog.Clear();
            // Floors 0 to 2 without gaps and each 3 high; a slab of 0.3 on floor 1 raises no
            // message.
            Validate(validator, new EtagenEntity(0, 0, 3), new EtagenEntity(1, 3, 3) { DeckenStaerke = 0.3 }, new EtagenEntity(2, 6, 3));
            Assert.Empty(messageLog.Messages);
        }

        /// <summary>
        /// Validates a drawing of the floors for the Trinkwasser trade, set up for the drawing.
        /// </summary>
        private static void Validate(DrawingValidator validator, params EtagenEntity[] etagen)
        {
            // A fresh document on each call; the entities are added through the entity manager the
            // service locator returns for that document.
            var drawing = new CadDocument();
            foreach (EtagenEntity etage in etagen)
            {
                // Every floor gets a building width of 20 before it is added.
                etage.Gebaeudebreite = 20.0;
                ServiceLocatorEngine.Instance.GetService<CadEntityManager>(drawing).AddEntity(etage);
            }
            var trinkwasser = new TrinkwasserGewerkViewModel();
            // The trade's view model is initialized for this drawing before the validator is given
            // both.
            trinkwasser.Initialize(drawing);
            validator.ValidateDrawing(drawing, trinkwasser);
        }
    }
}
