/*
 * Two labelling commands: one labels the drawing, the other resets labels on a user selection. For
 * labelling, GetUserInput chooses the entities to label and sets _AktualsiereBeschriftung, and
 * OnStartingCommand rebuilds the service's label components from the general options.
 * ExecuteNonInteractive then, in one transaction, initialises the label entities, removes old
 * fields and either updates or creates labels. The flag is read both by ExecuteNonInteractive and
 * by LöscheBeschriftungsFelder, so input must be taken before execution for update and create mode
 * to be chosen correctly. The reset command keeps only selected entities whose type derives from
 * BeschriftungsEntity and resets labelling inside a transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel;
using ZalroZo.EntityModel.Elements;
using ZalroZo.CadApi.DatabaseHandling;
using ZalroZo.CadApi;
using ZalroZo.Haustechnik.Beschriftung.Contracts;
using ZalroZo.CadApi.Debugging;
using MoreLinq;
using ZalroZo.EntityModel.Commands;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine;
using ZalroZo.CadApi.DocumentHandling.PickBoxQueries;
using ZalroZo.Haustechnik.Rohrnetz.Commands.CommandAdapter;
using ZalroZo.EntityModel.Settings;
using Talrovel.Util;
using ZalroZo.Haustechnik.Beschriftung.Entities;
using ZalroZo.EntityModel.Beschriftung;
using DBObject = Teigha.DatabaseServices.DBObject;

namespace ZalroZo.Haustechnik.Beschriftung.Commands
{
    [CommandRegistration("LabelAllObjects", CommandAdapterType = typeof(IstBerechnetCommandAdapter))]
    public class BeschrifteZeichnungCommand : BeschriftungsCommand
    {
        private IBeschriftungsService _BeschriftungsService;
        /// <summary>
        /// True only when the selection came from stored handles; it switches execution to update
        /// mode and to the selective delete path.
        /// </summary>
        protected Boolean _AktualsiereBeschriftung = false;
        
        public BeschrifteZeichnungCommand(IBeschriftungsService beschriftungsService)
        {
            this._BeschriftungsService = beschriftungsService;
        }

        public override void ExecuteNonInteractive()
        {
            List<BeschriftungsEntity> beschriftungsEntities = new List<BeschriftungsEntity>();
      
            TransactionManager.Execute(()=>
            {
                // The list assigned before the transaction is replaced here, so only the service's
                // result is used below.
                beschriftungsEntities = _BeschriftungsService.InitialisiereBeschriftung();

                List<CadEntity> markierteEntities = beschriftungsEntities.Cast<CadEntity>().ToList();
                // Old fields are removed in the same transaction and before labelling, so the new
                // labels are written after the deletion.
                LöscheBeschriftungsFelder(markierteEntities);

                // A new record is requested only when the service reports that no part markings
                // exist yet.
                bool createRecord = !_BeschriftungsService.BauteilMarkierungenVorhanden();
                if (this._AktualsiereBeschriftung)
                {
                    _BeschriftungsService.AktualisiereBeschriftung(beschriftungsEntities, createRecord);
                }
                else
                {
                    _BeschriftungsService.ErzeugeBeschriftung(beschriftungsEntities, createRecord);
                }
            });

            // Redraw runs after the transaction so the changed labels are shown.
            Context.CurrentDocument.Redraw();
        }

        public override void GetUserInput(ref Boolean Cancel)
        {
            // Reset on every run so the mode from an earlier run does not carry over.
            this._AktualsiereBeschriftung = false;

            //Datenbankabhängige Selektion vorhandener beschrifteter Klassen, wenn in Settings festgelegt
            IEnumerable<CadEntity> markierteEntities = null;
            var settings = _BeschriftungsService.GetBeschriftungOptions<BeschriftungOptions>();
            // The handle-based path needs both the label option and the config setting; otherwise
            // the pick box is used.
            if (settings.Beschriftung_Localize_Handle)
            {
                if (Settings.Settings.ConfigSettings.BeschrifteBereitsBeschrifteteKlassen)
                {
                    IEnumerable<string> markierteHandles = _BeschriftungsService.GetAlleMarkiertenHandles();
                    // A null or empty handle list leaves markierteEntities null and falls through
                    // to the pick box.
                    if ((markierteHandles != null) && (markierteHandles.Any()))
                    {
                        // Each stored handle is resolved to an object id in the current database
                        // and wrapped as a CadEntity.
                        markierteEntities = markierteHandles.Select(handle => new CadEntity(this.Context.CurrentDocument, this.Context.CurrentDatabase, this.Context.CurrentDatabase.GetObjectId(handle))).Cast<CadEntity>().ToList();
                    }
                }
            }
            //Pickbox Selektion zum verringerten Selektieren der zu beschriftenden Entities
            if (markierteEntities == null)
            {
                PickBoxSelectionResult selection = new PickBoxSelectionResult(Context, Cancel);

                var regelwerk = _BeschriftungsService.GetBeschriftungOptions<IEnumerable<BeschriftungsRegel>>();
                IEnumerable<CadEntity> selektierteEntities = selection.QueryDrawings(new FilterType[] { FilterType.Entity });
                // The whole selection is kept if at least one selected entity's class id matches a
                // rule's class name. With rules for classes A and B and a selection of only C,
                // nothing is assigned and ObjectSelection stays as it was.
                if (regelwerk != null && regelwerk.Select(h => h.Klassenbezeichnung).Intersect(selektierteEntities.Select(s => s.EntityClassId)).Any())
                {
                    markierteEntities = selektierteEntities;
                }
                // Cancel follows the pick box abort, even when the selection matched no rule.
                Cancel = selection.IsAbort;
            }
            else
            {
                // Entities from stored handles were labelled before, so they are updated rather
                // than created anew.
                this._AktualsiereBeschriftung = true;
            }

            if (markierteEntities != null)
            {
                this.Context.ObjectSelection = markierteEntities.Cast<DBObject>().ToList();
            }
        }

        public override void OnStartingCommand()
        {
            var options = _BeschriftungsService.GetBeschriftungOptions<BeschriftungOptions>();
            // The component list is cleared and refilled on each start, so only components for the
            // current rules remain.
            options.BeschriftungsKomponenten.Clear();
            foreach(var regel in _BeschriftungsService.GetBeschriftungOptions<IEnumerable<BeschriftungsRegel>>())
            {
                // Only components of the rule's class with at least one property are copied. For
                // rule class X, a component for X with two properties is added and one with none
                // is skipped.
                var beschriftungsKomponenten = SettingsProvider.Current.GetGeneralOptions().Find<BeschriftungOptions>().BeschriftungsKomponenten.Where(rule => rule.Klassenbezeichnung == regel.Klassenbezeichnung && rule.Properties.Count > 0);
                foreach(var rule in beschriftungsKomponenten)
                    options.BeschriftungsKomponenten.Add(rule);
            }
            _BeschriftungsService.SetBeschriftungOptions<BeschriftungOptions>(options);
        }

        /// <summary>
        /// Check entities and arcs are always removed. In update mode, fields are deleted only for
        /// the given entities and only when the LöscheBeschriftung config is set. In create mode,
        /// every field is deleted.
        /// </summary>
        private void LöscheBeschriftungsFelder(List<CadEntity> markierteEntities)
        {
            //Wenn zu aktualisierende Beschriftung, Löscheck wird abhängig von Optionen ausgewertet.
            if (this._AktualsiereBeschriftung)
            {
                this._BeschriftungsService.LöscheCheckEntitiesUndArcs();
                if (Settings.Settings.ConfigSettings.LöscheBeschriftung)
                {
                    this._BeschriftungsService.LöscheBeschriftungsfelder(markierteEntities);
                }
            } else {
                this._BeschriftungsService.LöscheCheckEntitiesUndArcs();
                this._BeschriftungsService.LöscheBeschriftungsfelder();
            }
        }
    }

    [CommandRegistration("ResetLabelling")]
    public class ResetBeschriftungCommand : BeschriftungsCommand
    {
        private IBeschriftungsService _BeschriftungsService;

        public ResetBeschriftungCommand(IBeschriftungsService beschriftungsService)
        {
            this._BeschriftungsService = beschriftungsService;
        }

        public override void GetUserInput(ref Boolean Cancel)
        {
            PickBoxSelectionResult selection = new PickBoxSelectionResult(Context, Cancel);
            IEnumerable<CadEntity> selectionEntities = selection.QueryDrawings();
            Cancel = selection.IsAbort;

            if (!Cancel)
            {
                // Type.GetType resolves the stored type name; an unresolved name gives null, for
                // which IsAssignableFrom is false, so that entity is dropped.
                this.Context.ObjectSelection = selectionEntities.Where(entity => typeof(BeschriftungsEntity).IsAssignableFrom(Type.GetType(entity.EntityType))).ToList();
            }
        }

        public override void ExecuteNonInteractive()
        {
            TransactionManager.Execute(()=>
            {
                // The reset runs inside a transaction like the other label changes.
                this._BeschriftungsService.ResetBeschriftung();
            });
        }
    }
}
