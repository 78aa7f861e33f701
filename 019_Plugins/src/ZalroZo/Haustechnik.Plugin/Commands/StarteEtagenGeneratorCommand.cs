/*
 * Holds two commands for building levels. The level generator command lets an injected generator
 * collect input against the level entities already in the active drawing, then has it create level
 * entities. The level frame command adds one new level above the existing ones, copying the data
 * of the level below.
 */
using VectorDraw.Geometry;
using ZalroZo.CadApi;
using ZalroZo.Engine.CommandModel;
using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.Haustechnik.GebaeudeModel;
using ZalroZo.Engine.ServiceLocator;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Entities.Building;

namespace ZalroZo.Haustechnik.Commands
{
    [CommandRegistrationAttribute("StartLevelGenerator")]
    internal class StarteEtagenGeneratorCommand : HaustechnikCommand
    {
        private EtagenGenerator _LevelGenerator { get; set; }

        public StarteEtagenGeneratorCommand(EtagenGenerator levelGenerator)
        {
            _LevelGenerator = levelGenerator;
        }

        public StarteEtagenGeneratorCommand()
        {
        }

        public override void GetUserInput(ref bool Cancel)
        {
            // The generator receives the existing levels and reports whether it has valid input;
            // false cancels the command.
            Cancel = !_LevelGenerator.GetUserInput(ServiceLocatorEngine.Instance.GetService<CadEntityManager>(Context.CurrentDocument).GetEntities<EtagenEntity>());
        }

        public override void ExecuteNonInteractive()
        {
            _LevelGenerator.ErstelleEtagenEntities(Context.CurrentDocument);
        }
    }

    [CommandRegistrationAttribute("CreateLevelFrame")]
    internal class ErstelleEtagenRahmenCommand : HaustechnikCommand
    {
        public ErstelleEtagenRahmenCommand()
        {
        }

        /// <summary>
        /// Zeichnet den Rahmen der nächsten Etage über der obersten, mit deren Geschosshöhe, Deckenstärke und Gebäudebreite.
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            var gebaeude = new Gebaeude(Context.CurrentDocument);
            // The building proposes the next level number; the level below it is assumed to be the
            // current top one.
            int etagenNr = gebaeude.GetVorschlagNaechsteEtagennummer();
            // If the proposal is 3, level 2 is read. If level 2 does not exist, a new EtagenEntity
            // supplies its default values instead.
            EtagenEntity oberste = gebaeude.GetEtagenDaten(etagenNr - 1) ?? new EtagenEntity();
            // Floor height comes from the building for the new number, while storey height, slab
            // thickness and building width are copied from the level below.
            var etage = new EtagenEntity(etagenNr, gebaeude.GetHoeheFussbodenOberkante(etagenNr), oberste.Hoehe) { DeckenStaerke = oberste.DeckenStaerke, Gebaeudebreite = oberste.Gebaeudebreite };
            ServiceLocatorEngine.Instance.GetService<CadEntityManager>(Context.CurrentDocument).AddEntity(etage);
        }
    }
}
