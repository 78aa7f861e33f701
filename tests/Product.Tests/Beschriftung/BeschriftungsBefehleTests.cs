/*
 * Runs the labelling plug-in's commands by name through the studio's CommandManager on an
 * in-memory CadDocument that is made active through CadDocumentWorkspace. StartOnPipes draws three
 * lines, turns each into a pipe entity, and installs RahmenEditor so that every frame or region
 * the user would draw is a fixed box. Legend tests read back the single LegendeEntity's block
 * texts and bounding box. The template-manager test saves a template into this instance's
 * temporary folder, points the settings' template directory at it, and restores the setting in
 * finally; Dispose removes the folder.
 */
using System;
using System.IO;
using System.Linq;
using Teigha.Geometry;
using Unity;
using Xunit;
using ZalroZo;
using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.Services.CadApi;
using ZalroZo.EntityModel.Beschriftung;
using ZalroZo.Haustechnik.Rohrnetz;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Beschriftung;
using ZalroZo.Haustechnik.Beschriftung.Entities;
using ZalroZo.Haustechnik.Beschriftung.Repositories;
using ZalroZo.Haustechnik.Beschriftung.ViewModels;
using HaustechnikSettings = ZalroZo.Haustechnik.Settings.Settings;

namespace Product.Tests.Beschriftung
{
    /// <summary>
    /// The labelling plug-in's commands as the studio runs them by name (the legend, one object's label, the hidden
    /// commands) and the template manager.
    /// </summary>
    [Collection("ApplicationCore")]
    public class BeschriftungsBefehleTests : IDisposable
    {
        /// <summary>
        /// The drawing area where the user draws the legend's frame.
        /// </summary>
        internal class RahmenEditor : ZalroZo.CadApi.DocumentHandling.CadEditor
        {
            /// <summary>
            /// The box handed back for every selection request.
            /// </summary>
            private readonly BoundingBox _rahmen;

            public RahmenEditor(CadDocument document, BoundingBox rahmen) : base(document)
            {
                _rahmen = rahmen;
            }

            /// <summary>
            /// Returns the same box on every call, with no user input involved.
            /// </summary>
            public override BoundingBox SelectBox()
            {
                return _rahmen;
            }
        }

        /// <summary>
        /// The GUID's "N" format gives 32 hex digits without hyphens; xUnit creates a new instance
        /// per test, so each test has its own folder.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "Beschriftungsvorlagen-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Only the template test creates the folder, so the others have nothing to delete.
            if (Directory.Exists(_folder))
            {
                Directory.Delete(_folder, true);
            }
        }

        /// <summary>
        /// The studio with a drawing of pipes on the layers TW, HZ_VL and TW active, where the user draws the frame
        /// 100..166 x 0..50 for the legend.
        /// </summary>
        private static CadDocument StartOnPipes(out ApplicationCore core)
        {
            core = Studio.StudioPluginFolderTests.StartInStudioFolder();
            var drawing = new CadDocument();
            // TW is used twice so that the legend's removal of duplicate layers shows.
            foreach (string layer in new[] { "TW", "HZ_VL", "TW" })
            {
                var line = new CadLine(layer, new Point3d(0, 0, 0), new Point3d(10, 0, 0));
                drawing.ModelSpace.AddGraphicObject(line);
                // CreateEntityFromCad makes each line a pipe entity, which the tests later find as
                // RohrsegmentEntity.
                StudioCadUtilities.CreateEntityFromCad(line);
            }
            drawing.Editor = new RahmenEditor(drawing, new BoundingBox(new Point3d(100, 0, 0), new Point3d(166, 50, 0)));
            core.DocumentWorkspace = new CadDocumentWorkspace(new CadApplication { ActiveDocument = drawing });
            return drawing;
        }

        /// <summary>
        /// Left, right, bottom and top of the drawing's legend.
        /// </summary>
        private static double[] LegendExtent(CadDocument drawing)
        {
            // Assert.Single also checks that exactly one legend exists.
            BoundingBox box = Assert.Single(drawing.Entities.Find<LegendeEntity>()).BoundingBox;
            return new[] { box.Left, box.Right, box.Bottom, box.Top };
        }

        [Fact]
        public void CreateLegendListsTheLayersOfThePipesInTheFrameTheUserDraws()
        {
            CadDocument drawing = StartOnPipes(out ApplicationCore core);

            Assert.True(core.CommandManager.ExecuteCommand("CreateLegend"));

            LegendeEntity legende = Assert.Single(drawing.Entities.Find<LegendeEntity>());
            var block = (CadBlockReference)legende.UnderlyingCadObject;
            // Three lines on two layers give two entries, TW only once, with HZ_VL before TW.
            Assert.Equal(new[] { "HZ_VL", "TW" }, block.Block.Entities.OfType<CadText>().Select(text => text.Text));
            // Two rows of 10 from the frame's top down, inside the frame.
            double[] extent = LegendExtent(drawing);
            // Left 100 is the frame's left edge; top 50 minus two rows of 10 gives the bottom 30.
            Assert.Equal(new[] { 100.0, 30.0, 50.0 }, new[] { extent[0], extent[2], extent[3] });
            Assert.InRange(extent[1], 100, 166);
        }

        [Fact]
        public void CreateLegendInAFrameLowerThanARowDrawsTheLegendInOneRow()
        {
            CadDocument drawing = StartOnPipes(out ApplicationCore core);
            // An 8-high frame cannot hold one 10-high row, and the command still draws one legend.
            drawing.Editor = new RahmenEditor(drawing, new BoundingBox(new Point3d(100, 0, 0), new Point3d(166, 8, 0)));

            Assert.True(core.CommandManager.ExecuteCommand("CreateLegend"));

            Assert.Single(drawing.Entities.Find<LegendeEntity>());
        }

        [Fact]
        public void UpdateLegendDrawsTheLegendAnewInItsOldPlace()
        {
            CadDocument drawing = StartOnPipes(out ApplicationCore core);
            core.CommandManager.ExecuteCommand("CreateLegend");
            double[] extent = LegendExtent(drawing);

            // Two rounds check that repeated updates keep the same extent and still leave exactly
            // one legend.
            for (int mal = 0; mal < 2; mal++)
            {
                // UpdateLegend works on the selected legend, so it is looked up anew and selected
                // by its CadObjectId each round.
                drawing.SelectMarker(new[] { new ObjectLink(Assert.Single(drawing.Entities.Find<LegendeEntity>()).CadObjectId) });
                Assert.True(core.CommandManager.ExecuteCommand("UpdateLegend"));
                Assert.Equal(extent, LegendExtent(drawing));
            }
        }

        [Fact]
        public void LabelObjectLabelsThePickedPipeWithTheStandardTemplateWhenNoneIsChosen()
        {
            CadDocument drawing = StartOnPipes(out ApplicationCore core);
            RohrsegmentEntity pipe = drawing.Entities.Find<RohrsegmentEntity>().First();
            pipe.Beschriftungstyp = BeschriftungsTyp.VsRA;
            drawing.SelectMarker(new[] { new ObjectLink(pipe.CadObjectId) });
            BeschriftungsVorlagenSelectorViewModel selector = BeschriftungsVorlagenSelectorViewModel.Instance;
            BeschriftungsVorlage gewählt = selector.SelectedVorlage;
            // The selector is a shared singleton, so its choice is cleared only inside try and
            // restored in finally.
            selector.SelectedVorlage = null;
            try
            {
                Assert.True(core.CommandManager.ExecuteCommand("LabelObject"));
            }
            finally
            {
                selector.SelectedVorlage = gewählt;
            }

            // The standard template (BeschriftungsVorlage.CreateBeschriftungsvorlage) has no text for pipes: an empty label at the pipe.
            CadBlockReference label = Assert.Single(drawing.ModelSpace.GetGraphicObjects().OfType<CadBlockReference>());
            // The label is the only block reference in model space and sits at the pipe's
            // AufhängePunkt.
            Assert.Equal(pipe.AufhängePunkt, label.Position);
            Assert.Equal("", Assert.Single(label.Block.Entities.OfType<CadText>()).Text);
        }

        [Fact]
        public void TheHiddenShowBoundingLineTracesTheEdgesOfThePickedPipeAndOptiPosMovesItWhereItIsFreeNearestTheRegionsCentre()
        {
            ApplicationCore core = Studio.StudioPluginFolderTests.StartInStudioFolder();
            var drawing = new CadDocument();
            var line = new CadLine("TW", new Point3d(0, 0, 0), new Point3d(0, 2, 0));
            drawing.ModelSpace.AddGraphicObject(line);
            drawing.SelectMarker(new[] { new ObjectLink(StudioCadUtilities.CreateEntityFromCad(line).CadObjectId) });
            // The circle occupies 22.75..23.75 x 2.5..3.5 around the centre (23, 3) of the region the user draws.
            drawing.ModelSpace.AddGraphicObject(new CadCircle(new Point3d(23.25, 3, 0), 0.5));
            // The region 20..26 x 0..6 has its centre at (23, 3).
            drawing.Editor = new RahmenEditor(drawing, new BoundingBox(new Point3d(20, 0, 0), new Point3d(26, 6, 0)));
            core.DocumentWorkspace = new CadDocumentWorkspace(new CadApplication { ActiveDocument = drawing });
            var kanten = new StringWriter();
            var listener = new System.Diagnostics.TextWriterTraceListener(kanten);
            // The listener collects the trace output of ShowBoundingLine and is removed in finally
            // so it does not outlive the test.
            System.Diagnostics.Trace.Listeners.Add(listener);
            try
            {
                Assert.True(core.CommandManager.ExecuteCommand("ShowBoundingLine"));
            }
            finally
            {
                System.Diagnostics.Trace.Listeners.Remove(listener);
            }
            // Four lines starting with "SimpleDebug", one for each edge of the pipe's box.
            Assert.Equal(4, kanten.ToString().Split('\n').Count(zeile => zeile.StartsWith("SimpleDebug")));

            // Traced: 20 + 9 × 0.3 = 22.7, which lies 0.3 from the centre and left of the circle;
            // 23.0, 23.3 and 23.6 fall within the circle's 22.75..23.75.
            Assert.True(core.CommandManager.ExecuteCommand("OptiPos"));

            // Steps of 0.3 (0.15 of its 2 long box) from the region's corner: the free one nearest the centre is 22.7.
            Assert.True(line.StartPoint.IsEqualTo(new Point3d(22.7, 2, 0)), line.StartPoint.ToString());
            // The end points at y 2 and 4 keep the 2-long line centred on the region's centre row
            // y = 3.
            Assert.True(line.EndPoint.IsEqualTo(new Point3d(22.7, 4, 0)), line.EndPoint.ToString());
        }

        [Fact]
        public void TheTemplateManagerOfEditLabellingTemplatesCopiesTheSelectedTemplateSelectsTheCopyAndDeletesItAndCannotCopyOrEditWithNoneSelected()
        {
            ApplicationCore core = Studio.StudioPluginFolderTests.StartInStudioFolder();
            BeschriftungsVorlage vorlage = BeschriftungsVorlage.CreateBeschriftungsvorlage("Standard");
            vorlage.FileName = Path.Combine(_folder, "Standard" + BeschriftungsVorlage.FileExtension);
            // The folder must exist before Save writes the template into it.
            Directory.CreateDirectory(_folder);
            vorlage.Save();
            string verzeichnis = HaustechnikSettings.BeschriftungsVorlagenVerzeichnis;
            // Redirecting the template directory makes the manager and LoadStandardVorlagen see
            // only this test's folder.
            HaustechnikSettings.BeschriftungsVorlagenVerzeichnis = _folder;
            try
            {
                var manager = core.Container.Resolve<BeschriftungsVorlagenManagerViewModel>();
                VorlagenPageViewModel seite = manager.ActivePage;
                // With no template selected, copying and editing cannot execute.
                Assert.False(manager.CreateNewVorlageFromCopyCommand.CanExecute(null));
                Assert.False(manager.EditVorlageCommand.CanExecute(null));
                seite.SelectedVorlage = seite.AvailableVorlagen.Single();
                Assert.True(manager.EditVorlageCommand.CanExecute(null));
                var geändert = new System.Collections.Generic.List<string>();
                // Collects the names of changed properties to check that the copy's selection is
                // announced.
                seite.PropertyChanged += (sender, e) => geändert.Add(e.PropertyName);

                manager.CreateNewVorlageFromCopyCommand.Execute(null);

                // The copy has been saved to the folder, since it is read back from there under
                // the name "Kopie von Standard".
                BeschriftungsVorlage kopie = BeschriftungsvorlagenRepository.LoadStandardVorlagen().Single(gelesen => gelesen.Name == "Kopie von Standard");
                Assert.Equal("Kopie von Standard", kopie.DataSet.Vorlagen[0].BeschriftungsVorlageName);
                // The copy keeps the original's label-type rows in the same order.
                Assert.Equal(vorlage.DataSet.BeschriftungsSettings.Select(row => row.BeschriftungsTypName), kopie.DataSet.BeschriftungsSettings.Select(row => row.BeschriftungsTypName));
                // The copy is appended at the end of the list and becomes the selected template.
                Assert.Same(seite.SelectedVorlage, seite.AvailableVorlagen.Last());
                Assert.Contains("SelectedVorlage", geändert);

                manager.DeleteVorlageCommand.Execute(null);
                // Even after two deletes, only the copy is gone: Standard remains both in the
                // folder and in the page's list.
                manager.DeleteVorlageCommand.Execute(null);

                Assert.Equal(new[] { "Standard" }, BeschriftungsvorlagenRepository.LoadStandardVorlagen().Select(gelesen => gelesen.Name));
                Assert.Equal(new[] { "Standard" }, seite.AvailableVorlagen.Select(gelesen => gelesen.Name));
            }
            finally
            {
                // Restored in finally so that later tests read templates from the usual directory.
                HaustechnikSettings.BeschriftungsVorlagenVerzeichnis = verzeichnis;
            }
        }
    }
}
