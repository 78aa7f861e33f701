/*
 * Tests the building model: floors drawn by the floor generator and frame commands, and reference
 * points, read back through Gebaeude and EtagenEntity. The first test adds floor -1, lets the
 * registered property dialog enter floors 0 to 1, runs StartLevelGenerator and then
 * CreateLevelFrame, and checks the floor numbers, heights, slab thickness, which floor a point
 * falls in and the floor-top heights against a reference floor. The second places a reference
 * point and checks that it belongs to the floor holding it.
 */
using System;
using System.Linq;
using Talrovel.Services.UserInterface.StandardDialogs;
using Teigha.Geometry;
using Unity;
using Xunit;
using ZalroZo;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.Services.CadApi;
using ZalroZo.Engine.ServiceLocator;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.Haustechnik.GebaeudeModel;
using ZalroZo.Haustechnik.ViewModels;

namespace Product.Tests.Haustechnik
{
    /// <summary>
    /// The building of the base Haustechnik plug-in (019): the floors its commands draw, read back through the building.
    /// </summary>
    [Collection("ApplicationCore")]
    public class HaustechnikGebaeudeTests
    {
        [Fact]
        public void TheFloorGeneratorDrawsTheFloorsEnteredBesideTheExistingOneAndCreateLevelFrameAddsTheNextOnTop()
        {
            ApplicationCore core = Studio.StudioPluginFolderTests.StartInStudioFolder();
            var drawing = new CadDocument();
            core.DocumentWorkspace = new CadDocumentWorkspace(new CadApplication { ActiveDocument = drawing });
            // The existing floor -1 starts at -3 and is 3 high, so the generated floors 0 and 1
            // follow on top of it.
            ServiceLocatorEngine.Instance.GetService<CadEntityManager>(drawing)
                .AddEntity(new EtagenEntity(-1, -3.0, 3.0) { DeckenStaerke = 0.3, Gebaeudebreite = 20.0 });
            // The studio's main window registers its property dialog, in which the user enters the floors 0 to 1.
            core.Container.RegisterInstance<IPropertyDialog>(new Studio.StudioPropertyDialog(dialog =>
            {
                var generator = (EtagenGeneratorViewModel)dialog;
                generator.UntersteEtagenNummer = 0;
                generator.ObersteEtagenNummer = 1;
                generator.EtagenHöhe = 3.0;
                generator.DeckenStärke = 0.3;
                generator.GebäudeBreite = 20.0;
            }));

            // The generator runs first; CreateLevelFrame then adds floor 2 above the highest
            // floor.
            Assert.True(core.CommandManager.ExecuteCommand("StartLevelGenerator"));
            Assert.True(core.CommandManager.ExecuteCommand("CreateLevelFrame"));

            // Floor 1 is the reference floor, with its floor top at 10.
            var gebaeude = new Gebaeude(drawing) { BezugsGeschossnummer = 1, BezugsHoeheFussbodenOberkante = 10.0 };
            Assert.Equal(new[] { Tuple.Create(-1, 3.0, 0.3), Tuple.Create(0, 3.0, 0.3), Tuple.Create(1, 3.0, 0.3), Tuple.Create(2, 3.0, 0.3) },
                gebaeude.Etagen.OrderBy(etage => etage.FloorNr).Select(etage => Tuple.Create(etage.FloorNr, etage.Hoehe, etage.DeckenStaerke)));
            // Each floor is drawn at its floor level over the building's width: the new top floor from 6 m.
            Assert.Equal(new[] { 0, 2 }, new[] { new Point3d(19.0, 1.5, 0), new Point3d(5.0, 7.5, 0) }.Select(punkt => gebaeude.GetEtageFromPoint(punkt).FloorNr));
            // x = 21 lies beyond the width of 20, so no floor holds the point.
            Assert.Null(gebaeude.GetEtageFromPoint(new Point3d(21.0, 1.5, 0)));
            // Floor 2 is one 3 m floor above the reference: 10 + 3 = 13; floor -1 is two floors
            // below it: 10 - 6 = 4.
            Assert.Equal(new[] { 4.0, 13.0 }, new[] { -1, 2 }.Select(gebaeude.GetHoeheFussbodenOberkante));
        }

        [Fact]
        public void AReferencePointBelongsToTheFloorWhoseFrameHoldsItAndIsThatFloorsReferencePoint()
        {
            var drawing = new CadDocument();
            CadEntityManager entities = ServiceLocatorEngine.Instance.GetService<CadEntityManager>(drawing);
            var erdgeschoss = new EtagenEntity(0, 0.0, 3.0) { Gebaeudebreite = 20.0 };
            var obergeschoss = new EtagenEntity(1, 3.0, 3.0) { Gebaeudebreite = 20.0 };
            var referenzpunkt = new ReferencePointEntity();
            entities.AddEntity(erdgeschoss);
            entities.AddEntity(obergeschoss);
            entities.AddEntity(referenzpunkt);
            // As CreateReferencePoint places it at the point the user picks.
            ((CadBlockReference)referenzpunkt.UnderlyingCadObject).Position = new Point3d(5.0, 4.0, 0);

            // The point's floor is found from its position, not from the order in which the
            // entities were added.
            Assert.Same(obergeschoss, referenzpunkt.Etage);
            // A floor without a reference point keeps its own.
            Assert.Equal(new[] { new Point3d(0, 0, 0), new Point3d(5.0, 4.0, 0) }, new[] { erdgeschoss, obergeschoss }.Select(etage => etage.GetReferencePoint()));
        }
    }
}
