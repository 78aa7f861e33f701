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
using ZalroZo.Haustechnik.Rohrnetz;
using ZalroZo.Haustechnik.Beschriftung;
using ZalroZo.Haustechnik.Beschriftung.Entities;
using ZalroZo.Haustechnik.Beschriftung.Repositories;
using ZalroZo.Haustechnik.Beschriftung.ViewModels;
using HaustechnikSettings = ZalroZo.Haustechnik.Settings.Settings;

namespace Product.Tests.Beschriftung
{
    /// <summary>
    /// The labelling plug-in's commands as the studio runs them by name (the legend) and the template manager.
    /// </summary>
    [Collection("ApplicationCore")]
    public class BeschriftungsBefehleTests : IDisposable
    {
        /// <summary>
        /// The drawing area where the user draws the legend's frame.
        /// </summary>
        internal class RahmenEditor : ZalroZo.CadApi.DocumentHandling.CadEditor
        {
            private readonly BoundingBox _rahmen;

            public RahmenEditor(CadDocument document, BoundingBox rahmen) : base(document)
            {
                _rahmen = rahmen;
            }

            public override BoundingBox SelectBox()
            {
                return _rahmen;
            }
        }

        private readonly string _folder = Path.Combine(Path.GetTempPath(), "Beschriftungsvorlagen-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_folder))
            {
                Directory.Delete(_folder, true);
            }
        }

        [Fact]
        public void CreateLegendListsTheLayersOfThePipesInTheFrameTheUserDraws()
        {
            ApplicationCore core = Studio.StudioPluginFolderTests.StartInStudioFolder();
            var drawing = new CadDocument();
            foreach (string layer in new[] { "TW", "HZ_VL", "TW" })
            {
                var line = new CadLine(layer, new Point3d(0, 0, 0), new Point3d(10, 0, 0));
                drawing.ModelSpace.AddGraphicObject(line);
                StudioCadUtilities.CreateEntityFromCad(line);
            }
            drawing.Editor = new RahmenEditor(drawing, new BoundingBox(new Point3d(20, 0, 0), new Point3d(80, 40, 0)));
            core.DocumentWorkspace = new CadDocumentWorkspace(new CadApplication { ActiveDocument = drawing });

            Assert.True(core.CommandManager.ExecuteCommand("CreateLegend"));

            LegendeEntity legende = Assert.Single(drawing.Entities.Find<LegendeEntity>());
            var block = (CadBlockReference)legende.UnderlyingCadObject;
            Assert.Equal(new[] { "HZ_VL", "TW" }, block.Block.Entities.OfType<CadText>().Select(text => text.Text));
        }

        [Fact]
        public void TheTemplateManagerOfEditLabellingTemplatesCopiesTheSelectedTemplateAndDeletesTheCopy()
        {
            ApplicationCore core = Studio.StudioPluginFolderTests.StartInStudioFolder();
            BeschriftungsVorlage vorlage = BeschriftungsVorlage.CreateBeschriftungsvorlage("Standard");
            vorlage.FileName = Path.Combine(_folder, "Standard" + BeschriftungsVorlage.FileExtension);
            Directory.CreateDirectory(_folder);
            vorlage.Save();
            string verzeichnis = HaustechnikSettings.BeschriftungsVorlagenVerzeichnis;
            HaustechnikSettings.BeschriftungsVorlagenVerzeichnis = _folder;
            try
            {
                var manager = core.Container.Resolve<BeschriftungsVorlagenManagerViewModel>();
                VorlagenPageViewModel seite = manager.ActivePage;
                seite.SelectedVorlage = seite.AvailableVorlagen.Single();

                manager.CreateNewVorlageFromCopyCommand.Execute(null);

                BeschriftungsVorlage kopie = BeschriftungsvorlagenRepository.LoadStandardVorlagen().Single(gelesen => gelesen.Name == "Kopie von Standard");
                Assert.Equal("Kopie von Standard", kopie.DataSet.Vorlagen[0].BeschriftungsVorlageName);
                Assert.Equal(vorlage.DataSet.BeschriftungsSettings.Select(row => row.BeschriftungsTypName), kopie.DataSet.BeschriftungsSettings.Select(row => row.BeschriftungsTypName));
                Assert.Same(seite.SelectedVorlage, seite.AvailableVorlagen.Last());

                manager.DeleteVorlageCommand.Execute(null);

                Assert.Equal(new[] { "Standard" }, BeschriftungsvorlagenRepository.LoadStandardVorlagen().Select(gelesen => gelesen.Name));
                Assert.Equal(new[] { "Standard" }, seite.AvailableVorlagen.Select(gelesen => gelesen.Name));
            }
            finally
            {
                HaustechnikSettings.BeschriftungsVorlagenVerzeichnis = verzeichnis;
            }
        }
    }
}
