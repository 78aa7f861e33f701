/*
 * Replaces the stored data of a pipe section after the user edits it in a section dialog. Running
 * the command resolves the selected pipe segment and opens the dialog in edit mode. It also
 * subscribes a close handler that does the actual work. When the dialog closes with OK, the
 * handler deletes the CAD objects and XML record of the old section. It then merges, checks in and
 * saves the new section data from the dialog's figure.
 */
using System;
using System.Linq;
using Talrovel.Interface.DPNI;
using Talrovel.Services.Persistence;
using ZalroZo.CadApi;
using ZalroZo.Haustechnik.Commands;
using ZalroZo.Haustechnik.Contracts;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.GewerkModel;
using ZalroZo.Haustechnik.Services;
using ZalroZo.Haustechnik.Model;
using ZalroZo.Haustechnik.ViewModels;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung
{
    internal class ErsetzeRohrnetzdatenCommand : HaustechnikCommand
    {
        #region Fields

        /// <summary>
        /// Supplies the module id, the services, the user repository and the CAD graphic access
        /// used throughout.
        /// </summary>
        readonly IHaustechnikContext _HaustechnikContext;

        #endregion

        #region Constructors and Destructors

        public ErsetzeRohrnetzdatenCommand(IHaustechnikContext haustechnikContext)
        {
            _HaustechnikContext = haustechnikContext;
        }

        #endregion

        #region Properties

        public RohrnetzGewerkViewModel RohrnetzGewerkViewModel
        {
            get
            {
                // Resolved anew on every access and cast from the view model registered for this
                // module.
                return (RohrnetzGewerkViewModel)_HaustechnikContext.HaustechnikService.GetGewerkViewModel(_HaustechnikContext.ModuleId);
            }
        }

        #endregion

        #region Public Methods

        private void TalrovelBase_CloseDialog(int ModulID, Talrovel.Interface.DPNI.DpniDialog dialog)
        {
            // The close event can also fire for dialogs of other modules, so those are ignored.
            if (ModulID != RohrnetzGewerkViewModel.RohrnetzGewerkId) return;

            if (!dialog.Visible)
            {
                // Unsubscribing here means one show of the dialog triggers the handler at most
                // once.
                RohrnetzGewerkViewModel.TalrovelBase.CloseDialog -= TalrovelBase_CloseDialog;
                IDPNISectionDialog isectionDlg = (IDPNISectionDialog)dialog;
                if (isectionDlg.DialogEditResult == eDialogEditResult.OK)
                {
                    //delete old section data
                    var handle = isectionDlg.SectionSource.Entity.Handle;
                    // Loads the section as it was stored before the edit, keyed by the entity
                    // handle.
                    var source = _HaustechnikContext.HaustechnikService.UserRepository.LoadEntitiesOfXml<SectionSource>(_HaustechnikContext.ModuleId, handle).FirstOrDefault();

                    // By reflection, each property whose name starts with "ELM" is read as a
                    // handle of a CAD object that belongs to the section.
                    var elems = source.GetType().GetProperties().Select(p => p.Name).Where(n => n.StartsWith("ELM"));

                    foreach (var elem in elems)
                    {
                        var hdl = (string)source.GetType().GetProperty(elem).GetValue(source, null);
                        // Blank handles have no graphic object and are skipped.
                        if (!String.IsNullOrWhiteSpace(hdl))
                        {
                            var ce = _HaustechnikContext.CadGraphicService.CadGraphic.GetCadGraphicObject(hdl);
                            ce.Database.DeleteObject();
                        }
                    }

                    // The old graphics are deleted first, then the old XML record, and only
                    // afterwards is the new data inserted.
                    isectionDlg.SectionSource.SaveChanges();
                    IXmlEntity xmlEntity = isectionDlg.SectionSource as IXmlEntity;
                    _HaustechnikContext.HaustechnikService.UserRepository.DeleteEntitiesOfXml<IXmlEntity>(_HaustechnikContext.ModuleId, xmlEntity);

                    //insert new section data
                    var graphicService = (ICadGraphicService)_HaustechnikContext.GetRequiredService<ICadGraphicService>();

                    // Pending graphic changes are accepted before merging, so the merge works on
                    // the current state.
                    graphicService.AcceptChanges();
                    SectionHandlerProvider.MergeSectionData(_HaustechnikContext, isectionDlg.Figure);

                    SectionHandlerProvider.CheckInPStructure();
                    SectionHandlerProvider.SaveSectionXmlFromDatabase(isectionDlg.Figure, _HaustechnikContext.ModuleId);

                }
            }
        }

        #endregion

        /// <summary>
        /// Auslösung des Befehls
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            int sectionId;
            // Stops when no valid current entity is found; otherwise sectionId is set for the
            // dialog.
            if (!HaustechnikProvider.CheckCurrentEntity(this, RohrnetzGewerkViewModel.RohrnetzGewerkId, out sectionId))
            {
                return;
            }

            RohrsegmentEntity e = RohrnetzGewerkViewModel.GetEntity<RohrsegmentEntity>(ObjectId);

            if (e != null)
            {
                // Subscribed before showing, because the replacement is done in the close handler,
                // not here.
                RohrnetzGewerkViewModel.TalrovelBase.CloseDialog += TalrovelBase_CloseDialog;
                DpniAdsFile dpnAdsFile = new DpniAdsFile(HaustechnikProvider);
                IDPNISectionDialog _dialog = dpnAdsFile.ShowDpniDialog(this.RohrnetzGewerkViewModel.RohrnetzGewerkId, e, AdsAction.Edit, sectionId, haveUi: true);
            }
        }
    }
}
