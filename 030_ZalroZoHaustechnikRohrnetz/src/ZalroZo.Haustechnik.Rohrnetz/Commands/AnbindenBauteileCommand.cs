using System.Collections.Generic;
using System.Linq;
using ZalroZo.Engine.CommandModel;
using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel;
using ZalroZo.EntityModel.Commands;
using Talrovel.Services.Persistence;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Services.BauteilAnbindung;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Talrovel.Symbols;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands
{
    /// <summary>
    /// Erstellt eine Anbindung für Bauteile, die in der Zeichnung liegen.
    /// </summary>
    [CommandRegistration("ConnectObject")]
    public class AnbindenBauteileCommand : CadEntityCommand
    {
        readonly IUserRepository _UserRepository;
        CadHandleCollection _SelectedHandles;
        readonly BauteilAnbindungsService _BauteilAnbindungsService;

        string _DrawingType;

        #region Properties

        public List<RohrnetzEntity> AnzubindendeBauteile { get; set; }

        public List<RohrsegmentEntity> AnzubindendeRohre { get; set; }

        /// <summary>
        /// Die Optionen der Anbindung (die gewählten Strategien), im Repository des Benutzers zwischen den Aufrufen gemerkt.
        /// </summary>
        public BauteilAnbindungsOptionen CommandOptions
        {
            // Every access reads from the repository and every assignment writes to it, so the
            // options carry over to the next call.
            get { return _UserRepository.GetObject<BauteilAnbindungsOptionen>(); }
            set { _UserRepository.SetObject(value); }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Die Überschriebene Methode nutzt die Services (so gewollt) und nicht den Konstruktor, wie sonst.
        /// </summary>
        /// <param name="userRepository"></param>
        /// <param name="bauteilAnbindungsService"></param>
        public AnbindenBauteileCommand(IUserRepository userRepository, BauteilAnbindungsService bauteilAnbindungsService)
        {
            _UserRepository = userRepository;
            _BauteilAnbindungsService = bauteilAnbindungsService;
        }
        #endregion


        #region Overrides of CadEntityCommand

        public override void ExecuteNonInteractive()
        {
            // The options are read from the repository at this moment, so later changes affect
            // only later runs.
            _BauteilAnbindungsService.ErstelleAnbindungen(AnzubindendeBauteile, AnzubindendeRohre, CadDocument, CommandOptions);
        }

        /// <summary>
        /// Getter, damit man diese Methode ausserhalb des Commands aufrufen kann und man nur die Parameter hin zu bekommt.
        /// </summary>
        /// <param name="Cancel"></param>
        public override void GetUserInput(ref bool Cancel)
        {
            // Die ausgewählten Bauteile werden an die ausgewählten Rohre angebunden.
            List<RohrnetzBaseEntity> auswahl = Selector.SelectEntities<RohrnetzBaseEntity>("Bauteile und Rohre wählen").ToList();
            // A single mixed selection is split by type. Selected entities that are neither of
            // these types are dropped.
            AnzubindendeBauteile = auswahl.OfType<RohrnetzEntity>().ToList();
            AnzubindendeRohre = auswahl.OfType<RohrsegmentEntity>().ToList();
            // The command stops unless at least one component and at least one pipe were selected.
            Cancel = AnzubindendeBauteile.Count == 0 || AnzubindendeRohre.Count == 0;
        }

        #endregion


        #region Overrides of CommandBase

        public override void OnStartingCommand()
        {
        }

        public override void OnTerminatingCommand()
        {
        }


        #endregion
    }
}
