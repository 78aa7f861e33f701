using System;
using System.IO;
using System.Xml.Serialization;
using Unity;
using Xunit;
using ZalroZo;
using ZalroZo.Engine.Infos;
using ZalroZo.UI.WPF.ViewModels;

namespace Product.Tests.Studio
{
    /// <summary>
    /// The layout editor's view model over the docking layouts the studio keeps in
    /// ControlCollectionConfiguration\DefaultConfig.xml beside it (its working directory). Setting and saving a layout
    /// go through the WPF docking manager, which does not run here.
    /// </summary>
    [Collection("ApplicationCore")]
    public class LayoutEditorTests
    {
        /// <summary>
        /// A relative path, resolved against the working directory, which the test moves to a
        /// temporary folder.
        /// </summary>
        private const string LayoutFile = @"ControlCollectionConfiguration\DefaultConfig.xml";

        [Fact]
        public void ALayoutRemovedInTheLayoutEditorIsGoneFromTheSavedLayouts()
        {
            string studioDirectory = Environment.CurrentDirectory;
            // A unique folder per run, so a file left over from another run is never read.
            string directory = Path.Combine(Path.GetTempPath(), "Layouts" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(directory, "ControlCollectionConfiguration"));
            // The working directory applies to the whole process. The "ApplicationCore" collection
            // keeps these tests from running in parallel with the others in it.
            Environment.CurrentDirectory = directory;
            try
            {
                // The layout file holds an array of [name, docking XML] pairs.
                var serializer = new XmlSerializer(typeof(string[][]));
                using (var writer = new StreamWriter(LayoutFile))
                {
                    serializer.Serialize(writer, new[] { new[] { "Default", "<RadDocking />" }, new[] { "Planen", "<RadDocking Planen />" } });
                }
                var core = new ApplicationCore(new UnityContainer(), new ApplicationInfo(typeof(LayoutEditorTests).Assembly));
                // as the container creates it for the command EditLayout and its dialog
                var viewModel = core.Container.Resolve<LayoutEditorViewModel>();
                // Layout names come back in file order.
                Assert.Equal(new[] { "Default", "Planen" }, viewModel.Layouts);

                viewModel.SelectedLayoutName = "Planen";
                viewModel.RemoveLayoutCommand.Execute(null);

                Assert.Equal(new[] { "Default" }, viewModel.Layouts);
                using (var reader = new StreamReader(LayoutFile))
                {
                    // The removal is written straight to the file, and the remaining layout keeps
                    // its XML unchanged.
                    Assert.Equal(new[] { new[] { "Default", "<RadDocking />" } }, (string[][])serializer.Deserialize(reader));
                }
            }
            finally
            {
                // Restored before the delete because Windows will not remove a directory that is
                // the process's working directory.
                Environment.CurrentDirectory = studioDirectory;
                Directory.Delete(directory, true);
            }
        }
    }
}
