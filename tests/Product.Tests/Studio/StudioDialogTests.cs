/*
 * Tests studio commands that show a dialog through IPropertyDialog. StudioPropertyDialog builds
 * the same PropertyDialogViewModel, records the object shown, runs a callback as the user's input
 * and then runs OKCommand or leaves it. Each test starts the studio with a project of one drawing
 * and a UserRepository in a temp folder. Dispose closes the project and deletes that folder.
 * Dialog re-registers the dialog before a command is executed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Talrovel.Services.Persistence;
using Talrovel.Services.UserInterface.StandardDialogs;
using Teigha.Geometry;
using Unity;
using Xunit;
using ZalroZo;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.DwgDocumentProvider;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.DocumentModel;
using ZalroZo.Engine.ServiceLocator;
using ZalroZo.Engine.ViewModels.StandardDialogs;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.Haustechnik.GebaeudeModel;
using ZalroZo.Haustechnik.Services.DrawingValidation;
using ZalroZo.Haustechnik.ViewModels;
using ZalroZo.UI.WPF.Views.Container;

namespace Product.Tests.Studio
{
    /// <summary>
    /// The studio's property dialog (<c>PropertyDialog</c>, WPF) as the user works it: its grid edits the objects of the
    /// dialog's <see cref="PropertyDialogViewModel"/>, then the user clicks OK (the view model's OKCommand) or Cancel.
    /// </summary>
    internal class StudioPropertyDialog : IPropertyDialog
    {
        /// <summary>
        /// Receives the view model's SelectedObject, which is the object the dialog edits.
        /// </summary>
        private readonly Action<object> _eingabe;
        /// <summary>
        /// When false, OKCommand is never executed, which the commands treat as Cancel.
        /// </summary>
        private readonly bool _ok;

        public StudioPropertyDialog(Action<object> eingabe, bool ok = true)
        {
            _eingabe = eingabe;
            _ok = ok;
        }

        /// <summary>
        /// The objects the dialog showed.
        /// </summary>
        public List<object> Shown { get; } = new List<object>();

        public void EditObject(object obj, string title = null, string description = null)
        {
            EditObjects(new[] { obj }, title, description);
        }

        public void EditObjects(object[] objects, string title = null, string description = null)
        {
            var viewModel = new PropertyDialogViewModel(objects);
            // Records SelectedObject rather than the array passed in; for ShowProperties that is
            // the drawing.
            Shown.Add(viewModel.SelectedObject);
            _eingabe(viewModel.SelectedObject);
            if (_ok)
            {
                viewModel.OKCommand.Execute(null);
            }
        }
    }

    /// <summary>
    /// The studio's dialogs with the commands that show them, on a drawing of the project opened in the studio.
    /// </summary>
    [Collection("ApplicationCore")]
    public class StudioDialogTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own folder.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "StudioDialogs" + Guid.NewGuid().ToString("N"));
        private readonly ApplicationCore _core;
        private readonly DwgDocument _drawing;

        public StudioDialogTests()
        {
            _drawing = OpenDrawingTests.StartWithProjectOfDrawings(out _core, "EG.dwg")[0];
            Directory.CreateDirectory(_directory);
            // Any IUserRepository the commands resolve from the container after this writes under
            // the temporary folder.
            _core.Container.RegisterInstance<IUserRepository>(new UserRepository(Path.Combine(_directory, "User.storage")));
        }

        public void Dispose()
        {
            // Closing the project empties DocumentsContainer, so no drawing stays open for the
            // next test.
            Workspace.ActiveProject.CloseCommand.Execute(null);
            Directory.Delete(_directory, true);
        }

        private CadDocument Open()
        {
            DocumentsContainer.Instance.Open(_drawing);
            return _drawing.CadDocument;
        }

        private void Dialog(Action<object> eingabe, bool ok = true)
        {
            // The newest registration replaces the previous one, so the next command shows this
            // dialog.
            _core.Container.RegisterInstance<IPropertyDialog>(new StudioPropertyDialog(eingabe, ok));
        }

        [Fact]
        public void ScaleDrawingTakesOKInTheStudiosPropertyDialogAsOKAndCancelAsCancel()
        {
            CadDocument drawing = Open();
            var line = new CadLine("TW", new Point3d(0, 0, 0), new Point3d(200, 100, 0));
            var circle = new CadCircle(new Point3d(100, 0, 0), 50);
            drawing.ModelSpace.AddGraphicObject(line);
            drawing.ModelSpace.AddGraphicObject(circle);
            // The user measured 500 units for a wall 5 m long.
            Action<object> eingabe = dialog =>
            {
                ScaleItem manuell = ((ScaleSelectionViewModel)dialog).ManualScaleItem;
                manuell.Length = 5;
                manuell.CadDistance = 500;
                manuell.IsChecked = true;
            };
            Dialog(eingabe, false);

            // Cancel makes the command return false and leaves the geometry untouched.
            Assert.False(_core.CommandManager.ExecuteCommand("ScaleDrawing"));
            Assert.Equal(new Point3d(200, 100, 0), line.EndPoint);

            Dialog(eingabe);

            Assert.True(_core.CommandManager.ExecuteCommand("ScaleDrawing"));
            // Scale 5 / 500 = 0.01 about the origin: (200,100) becomes (2,1), centre (100,0)
            // becomes (1,0), radius 50 becomes 0.5.
            Assert.Equal(new Point3d(2, 1, 0), line.EndPoint);
            Assert.Equal(new Point3d(1, 0, 0), circle.Center);
            Assert.Equal(0.5, circle.Radius, 10);
        }

        [Fact]
        public void ShowPropertiesShowsTheActiveDocumentAndIsCancelledWithoutOne()
        {
            var dialog = new StudioPropertyDialog(shown => { });
            _core.Container.RegisterInstance<IPropertyDialog>(dialog);

            // With no active document the command fails before any dialog is shown.
            Assert.False(_core.CommandManager.ExecuteCommand("ShowProperties"));
            Assert.Empty(dialog.Shown);

            Open();

            Assert.True(_core.CommandManager.ExecuteCommand("ShowProperties"));
            // The dialog is given the DwgDocument itself, not its CadDocument.
            Assert.Same(_drawing, dialog.Shown.Single());
        }

        [Fact]
        public void TheFloorGeneratorCancelledDrawsNoFloor()
        {
            CadDocument drawing = Open();
            // A height is entered, but the dialog is cancelled, so no floor may be created.
            Dialog(dialog => ((EtagenGeneratorViewModel)dialog).EtagenHöhe = 3.0, false);

            Assert.False(_core.CommandManager.ExecuteCommand("StartLevelGenerator"));
            Assert.Empty(new Gebaeude(drawing).Etagen);
        }

        [Fact]
        public void TheBuildingEditorFollowsAFloorsHeightInTheFloorLevelsAboveAndOKKeepsTheReferenceFloorInTheDrawing()
        {
            CadDocument drawing = Open();
            foreach (int nr in new[] { 0, 1, 2 })
            {
                // Floors 0, 1 and 2, each 3 high, with floor levels 0, 3 and 6.
                ServiceLocatorEngine.Instance.GetService<CadEntityManager>(drawing).AddEntity(new EtagenEntity(nr, nr * 3.0, 3.0) { Gebaeudebreite = 20.0 });
            }
            // The editor as EditBuildingData shows it through the studio's dialog viewer (WPF).
            var gebaeude = new Gebaeude(drawing);
            var editor = new GebäudeEditorViewModel(new EtagenViewModelService(gebaeude)) { Gebaeude = gebaeude };
            EtagenViewModel[] etagen = editor.EtagenViewModels.ToArray();
            var geändert = new List<string>();
            etagen[2].PropertyChanged += (sender, e) => geändert.Add(e.PropertyName);

            // Floor 2's floor level follows the heights of all floors below it; each change raises
            // one notification.
            etagen[0].Etage.Hoehe = 4.0;
            etagen[1].Etage.Hoehe = 2.5;

            Assert.Equal(new[] { "HoeheFussbodenOberkante", "HoeheFussbodenOberkante" }, geändert);
            // 4.0 + 2.5 = 6.5.
            Assert.Equal(6.5, etagen[2].HoeheFussbodenOberkante);

            editor.BezugsGeschossnummer = 1;
            editor.BezugsHoeheFussbodenOberkante = 10.0;
            // OK pins floor 1 at 10.0 and keeps the edited heights: floor 0 at 10 − 4 = 6, floor 2
            // at 10 + 2.5 = 12.5.
            editor.OKCommand.Execute(null);

            Assert.Equal(new[] { 6.0, 10.0, 12.5 }, new[] { 0, 1, 2 }.Select(new Gebaeude(drawing).GetHoeheFussbodenOberkante));
        }

        [Fact]
        public void ConfigureDrawingValidationSavesTheOptionsAfterOKAndKeepsTheSavedOnesAfterCancel()
        {
            Open();
            // Selects the Options of the single EtagenValidationRule among the editor's rules.
            Func<object, ValidationRuleOption> etagenregel = editor => ((ValidationOptionsEditorViewModel)editor).ValidationRules.OfType<EtagenValidationRule>().Single().Options;
            Dialog(editor => etagenregel(editor).IsEnabled = false);
            Assert.True(_core.CommandManager.ExecuteCommand("ConfigureDrawingValidation"));

            // Cancelling this dialog still makes the command return true, but the enabled flag is
            // not saved.
            Dialog(editor => etagenregel(editor).IsEnabled = true, false);
            Assert.True(_core.CommandManager.ExecuteCommand("ConfigureDrawingValidation"));

            // A freshly resolved DrawingValidator still has the rule disabled from the first,
            // confirmed run.
            Assert.False(_core.Container.Resolve<DrawingValidator>().ValidationRules.OfType<EtagenValidationRule>().Single().Options.IsEnabled);
        }
    }
}
