using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using Product.Tests.Product;
using Talrovel.Services.UserInterface;
using Unity;
using Xunit;
using ZalroZo;
using ZalroZo.CadApi.AutoCadProvider;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.DwgDocumentProvider;
using ZalroZo.Engine.DocumentModel;
using ZalroZo.Haustechnik.Contracts;
using ZalroZo.Services;
using ZalroZo.UI.WPF.Views.Container;
using static Product.Tests.Studio.StudioPluginFolderTests;

namespace Product.Tests.Studio
{
    /// <summary>
    /// The CAD version that stands in AutoCAD's place here (AutoCAD's application class names WPF types): its
    /// application is the CAD layer's in-memory one.
    /// </summary>
    internal class InMemoryCadVersion : CadVersion
    {
        /// <summary>
        /// Always reported as installed, so the engine can choose it without AutoCAD being present.
        /// </summary>
        public override bool IsInstalled()
        {
            return true;
        }

        public override ICadApplication CreateAndStartApplication()
        {
            var application = new CadApplication();
            // Started before it is returned, as the engine expects of a created application.
            application.Start();
            return application;
        }
    }

    /// <summary>
    /// Drawings of a project opened in the studio as its project explorer opens them: each goes to the CAD application
    /// and to the Haustechnik trades.
    /// </summary>
    [Collection("ApplicationCore")]
    public class OpenDrawingTests
    {
        /// <summary>
        /// Starts the studio over its output folder with AutoCAD's version replaced by <see cref="InMemoryCadVersion"/>,
        /// and makes a project of new drawings the active one.
        /// </summary>
        internal static DwgDocument[] StartWithProjectOfDrawings(out ApplicationCore core, params string[] names)
        {
            core = StartInStudioFolder();
            // Registered under the provider's name, so it replaces AutoCAD's version for that key.
            core.Container.RegisterType<CadVersion, InMemoryCadVersion>(ProviderConstants.Name);
            // The studio's main window registers its progress indicator.
            core.Container.RegisterInstance<IProgressIndicator>(new Fortschritt());
            var project = new Project(Path.Combine(Path.GetTempPath(), "Haus.zzp"));
            // Each drawing is a new in-memory CadDocument that is only named and never read from
            // disk.
            DwgDocument[] documents = names.Select(name => new CadDocument { Name = name }.GetDwgDocument()).ToArray();
            foreach (DwgDocument document in documents)
            {
                project.AddDocument(document);
            }
            // Setting the active project is what makes Workspace.ActiveProject available to the
            // tests.
            core.Container.Resolve<IProjectServices>().ActiveProject = project;
            return documents;
        }

        [Fact]
        public void OpeningADrawingOfTheProjectGivesItToTheCadApplicationAndTheTradesAndClosingLeavesNone()
        {
            DwgDocument[] drawings = StartWithProjectOfDrawings(out ApplicationCore core, "EG.dwg", "OG.dwg");
            var context = core.Container.Resolve<IHaustechnikContext>();

            // Projektfenster marks the open as coming from the project explorer.
            DocumentsContainer.Instance.Open(drawings[0], DocumentEventArgs.Projektfenster);

            Assert.Same(drawings[0], DocumentsContainer.Instance.ActiveDocument);
            Assert.Same(drawings[0].CadDocument, context.ActiveDocument);
            // These commands succeed only when the trades have been given the open drawing.
            Assert.True(core.CommandManager.ExecuteCommand("ValidateDrawing"));
            Assert.True(core.CommandManager.ExecuteCommand("ScanPipeNetwork"));
            Assert.Same(drawings[0].CadDocument, context.AktivesGewerk.CadDocument);

            // Opening a second drawing moves every trade to it and deactivates the first.
            DocumentsContainer.Instance.Open(drawings[1]);

            Assert.Same(drawings[1].CadDocument, context.ActiveDocument);
            Assert.All(context.HaustechnikToolbarViewModel.Gewerke, gewerk => Assert.Same(drawings[1].CadDocument, gewerk.CadDocument));
            Assert.False(drawings[0].CadDocument.IsActive);

            // Closing the project closes its open documents. DocumentsContainer.Instance is
            // static, so it must be empty again for the next test.
            Workspace.ActiveProject.CloseCommand.Execute(null);

            Assert.Null(context.ActiveDocument);
            Assert.Null(DocumentsContainer.Instance.ActiveDocument);
            Assert.Empty(DocumentsContainer.Instance);
        }

        [Fact]
        public void ADrawingStartedFromTheToolbarIsAddedToTheProjectExplorersDocuments()
        {
            DwgDocument[] drawings = StartWithProjectOfDrawings(out ApplicationCore core, "EG.dwg");
            var added = new List<object>();
            // the project explorer's tree is bound to the active project's documents
            ((INotifyCollectionChanged)((Project)Workspace.ActiveProject).Documents).CollectionChanged += (sender, e) => added.AddRange(e.NewItems?.Cast<object>() ?? new object[0]);
            DocumentsContainer.Instance.Open(drawings[0], DocumentEventArgs.Projektfenster);

            core.Container.Resolve<IHaustechnikContext>().HaustechnikToolbarViewModel.StartNewDocument();

            // Exactly one item is added, and it is the new document that became active.
            Assert.Equal(new object[] { DocumentsContainer.Instance.ActiveDocument }, added);
            Workspace.ActiveProject.CloseCommand.Execute(null);
        }
    }
}
