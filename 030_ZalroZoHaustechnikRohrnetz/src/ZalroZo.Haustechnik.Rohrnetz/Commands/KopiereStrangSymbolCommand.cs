/*
 * Copies the strand of a picked pipe-network symbol into floors that the user chooses.
 * GetUserInput asks for a floor, then a symbol whose parent is a StrangEntity. It offers the
 * floors whose sort value, divided by ten, is below the picked floor's, and the user confirms some
 * of them in a list box. ExecuteNonInteractive then reloads the floors and walks the strands of
 * each chosen floor. A strand is kept as it is when it already matches the source strand,
 * otherwise StrangService builds a new strand from it and the source strand.
 */
namespace ZalroZo.Haustechnik.Rohrnetz.Commands
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    using Talrovel.Services.UserInterface.StandardDialogs;
    using ZalroZo.Engine.CommandModel;
    using ZalroZo.EntityModel.Commands;
    using ZalroZo.EntityModel.Entities.MarkerEntities;
    using ZalroZo.Haustechnik.Rohrnetz.Entities;
    using ZalroZo.CadApi.GraphicPrimitives;

    using Teigha.Geometry;
    using ZalroZo.CadApi.Authoring;

    [CommandRegistration("CopyShaftSymbol")]
    public class KopiereStrangSymbolCommand : CadEntityCommand
    {
        /// <summary>
        ///     Legt einen neuen Befehl an.
        /// </summary>
        /// <param name="listBoxSelection"></param>
        public KopiereStrangSymbolCommand(IListBoxSelection listBoxSelection)
        {
            // The list box used in GetUserInput to pick the target floors from the candidate
            // floors.
            this._ListBoxSelection = listBoxSelection;
        }

        public IEnumerable<ZalroZo.Haustechnik.Entities.Building.EtagenEntity> ZielEtagen { get; set; }

        /// <summary>
        ///     Ermöglicht die Interaktion mit dem Anwender, bevor die Durchführung des Befehls an die Applikationsserver
        ///     übergeben wird.
        /// </summary>
        /// <param name="Cancel">
        ///     Wert, der in der überschriebenen Methode abgefragt werden kann, um einen Befehlsabbruch
        ///     herbeizuführen.
        /// </param>
        public override void GetUserInput(ref bool Cancel)
        {
            var alleEtagen = this.EntityModelController.GetDerivedEntities<ZalroZo.Haustechnik.Entities.Building.EtagenEntity>();
            // Orders floors by the negated Sortierwert divided by ten, which puts higher values
            // first.
            this._AlleEtagen = from e in alleEtagen orderby e.Sortierwert/10 * (-1) select e;

            var selectedEtag = this.QueryForEntity("Bitte wählen Sie die zu kopierende Etage");
            // Any pick that is not a FilterSetEntity, including null, cancels the command.
            if (!(selectedEtag is FilterSetEntity))
            {
                this.StatusBar = "Bitte wählen Sie eine Etage aus!";
                Cancel = true;
                return;
            }

            this.StatusBar = "Bitte wählen Sie das Quell-Symbol";
            var selectedSymbol = this.QueryForEntity("Bitte wählen Sie das Symbol");
            if (selectedSymbol == null)
            {
                this.StatusBar = "Bitte wählen Sie das Symbol aus!";
                Cancel = true;
                return;
            }

            // GetType is compared exactly, so a symbol whose parent is a subclass of StrangEntity
            // is rejected, as is one that is not a RohrnetzSymbolEntity.
            if (!(selectedSymbol is RohrnetzSymbolEntity) || ((RohrnetzSymbolEntity)selectedSymbol).Parent.GetType() != typeof(StrangEntity))
            {
                this.StatusBar = "Sie haben keinen Symbol ausgewählt!";
                Cancel = true;
                return;
            }
            else
            {
                // finde alle Etagen, die höher sind. Dazu hilft der Sortierwert (Wird im View auch so verwendet!)
                if (selectedSymbol is RohrnetzSymbolEntity)
                {
                    var altesSymbol = (RohrnetzSymbolEntity)selectedSymbol;
                    var sortierwert = ((FilterSetEntity)selectedEtag).Sortierwert;
                    // The query is deferred and is evaluated when the list box enumerates it.
                    // Example: with a picked Sortierwert of 35, a floor with 20 is offered and one
                    // with 40 is not. The floor that holds the symbol's strand is excluded.
                    this.ZielEtagen = from e in alleEtagen where e.Sortierwert/10 < sortierwert/10 && e != altesSymbol.Parent.Parent select e;
                }
            }

            // Replaces the candidates with the user's choice from the list box, labelled by the
            // Filterwert property.
            this.ZielEtagen = this._ListBoxSelection.SelectMultipleEntriesHavingTextProperty(this.ZielEtagen, "Filterwert");

            // A null result or an empty choice cancels, so ExecuteNonInteractive always receives
            // at least one floor.
            if (this.ZielEtagen == null || this.ZielEtagen.Count() == 0)
            {
                Cancel = true;
                return;
            }

            this.StatusBar = "Ziel-Symbol ausgewählt";
        }

        /// <summary>
        ///     Startet die Durchführung des Befehls als erstes Remote Command und damit auf dem zentralen Server der Applikation.
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            this.StatusBar = "Starte Kopierbefehl";
            this.KopiereSymbolInZielEtagen();
            this.StatusBar = "Kopierbefehl abgeschlossen";
        }

        /// <summary>
        /// Kopiert den Strang des gewählten Symbols in die Ziel-Etagen
        /// </summary>
        private void KopiereSymbolInZielEtagen()
        {
            // Ziel-Etage ggf. erstellen
            var loadedEtagen = this.EntityModelController.GetDerivedEntities<ZalroZo.Haustechnik.Entities.Building.EtagenEntity>();
            // The symbol is looked up again by the command's EntityId, not by the entity picked in
            // GetUserInput.
            var selectedSymbol = this.EntityModelController.GetEntityById<RohrnetzSymbolEntity>(this.EntityId);

            // kopieren
            var sourceStrang = (StrangEntity)selectedSymbol.Parent;
            var strangForFaseKopieren = new List<StrangEntity>();

            foreach (var etage in this.ZielEtagen)
            {
                // Prefers the freshly loaded instance with the same ID and falls back to the floor
                // object from the selection.
                var aktuelleEtage = loadedEtagen.FirstOrDefault(e => e.ID == etage.ID) ?? etage;

                foreach (var strang in aktuelleEtage.StrangeList)
                {
                    var strangKopieren = strang;
                    var isVollständigerStrang = true;
                    // A strand counts as complete when the first trajectory point of each source
                    // support point equals the first point of some support point in the strand.
                    // Example: source points start at A and B, the target strand only at A, so the
                    // strand is incomplete.
                    foreach (var quellstrang in sourceStrang.Stuetzpunkte)
                    {
                        var quellstrangPoint = quellstrang.Trajektorie.ErsterPunkt;
                        var zielstrangPoint = strang.Stuetzpunkte.FirstOrDefault(s => s.Trajektorie.ErsterPunkt.IsEqualTo(quellstrangPoint));
                        if (zielstrangPoint == null)
                        {
                            isVollständigerStrang = false;
                            break;
                        }
                    }

                    if (isVollständigerStrang)
                    {
                        // Wenn die Anzahl der Symbole im Strang der Etage von der im Quellstrang abweicht, einen neuen Strang erstellen
                        if (strang.Symbole.Count != sourceStrang.Symbole.Count)
                        {
                            // A complete strand with a different number of symbols is rebuilt. The
                            // call blocks until the asynchronous service returns.
                            strangKopieren = StrangService.ErzeugeSymbolstrangFürNeueEtage(strang, sourceStrang, this.EntityModelController).GetAwaiter().GetResult();
                        }
                    }
                    else
                    {
                        // Dieser Strang symbolisiert kein vollständiges Set. - > vollständigen Strang erstellen
                        strangKopieren = StrangService.ErzeugeSymbolstrangFürNeueEtage(strang, sourceStrang, this.EntityModelController).GetAwaiter().GetResult();
                    }

                    // Collects either the original strand or the strand that was just built for
                    // each strand on each floor.
                    strangForFaseKopieren.Add(strangKopieren);
                }
            }
        }

        /// <summary>
        /// Holds the floor list sorted in GetUserInput.
        /// </summary>
        private IEnumerable<ZalroZo.Haustechnik.Entities.Building.EtagenEntity> _AlleEtagen;

        private readonly IListBoxSelection _ListBoxSelection;
    }
}
