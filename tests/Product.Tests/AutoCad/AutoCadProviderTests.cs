using Autodesk.AutoCAD.ApplicationServices;
using Unity;
using Xunit;
using ZalroZo;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.Repositories;
using Product.Tests.Studio;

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
    }
}
