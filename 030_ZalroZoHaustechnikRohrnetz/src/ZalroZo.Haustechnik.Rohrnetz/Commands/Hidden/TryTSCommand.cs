/*
 * Registers the hidden TryTS command, which labels the drawing with section information.
 * GetUserInput asks for one pipe segment. For each IDenDPNI entity depending on it, it loads the
 * items when empty, reads the SectionID records stored under the DPNI handle and writes each
 * section handle at its graphic. ExecuteNonInteractive repeats this for every pipe segment on
 * every logical layer. It also writes the start and end node SectionIds in hexadecimal at the ends
 * of each segment's line. MarkHandle places a handle label according to the type of the object
 * found.
 */
using System;
using System.Linq;

using Talrovel.Interface.DPNI;
using Talrovel.Services.Persistence;
using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel;
using ZalroZo.EntityModel.Commands;
using ZalroZo.EntityModel.Entities;
using ZalroZo.Haustechnik.Contracts;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.Model;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.GewerkModel;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Hidden
{
    [Engine.CommandModel.CommandRegistration("TryTS", Hidden = true)]
    public class TryTSCommand : CadEntityCommand
    {
        readonly IUserRepository _UserRepository;
        private readonly IHaustechnikContext _HaustechnikContext;

        public TryTSCommand(IUserRepository userRepository, IHaustechnikContext haustechnikContext)
        {
            _UserRepository = userRepository;
            _HaustechnikContext = haustechnikContext;
        }

        /// <summary>
        /// Resolved anew on every access from the injected context's current ModuleId.
        /// </summary>
        public RohrnetzGewerkViewModel RohrnetzGewerkViewModel
        {
            get
            {
                return (RohrnetzGewerkViewModel)_HaustechnikContext.HaustechnikService.GetGewerkViewModel(_HaustechnikContext.ModuleId);
            }
        }

        public override void ExecuteNonInteractive()
        {
            ShowAllTS();
        }

        public override void GetUserInput(ref bool Cancel)
        {
            string prompt = "Bitte Entität mit Teilstreckeninformation wählen: ";
            // The filter restricts the pick to RohrsegmentEntity. Cancel is passed by ref, so the
            // selection can set it.
            var rohrsegmentEntities = RohrnetzProvider.SelectEntities(prompt, EntitySelectionCriteria.SingleSelectionTypeFilter<RohrsegmentEntity>(), this, ref Cancel);

            foreach (RohrsegmentEntity rohrsegmentEntity in rohrsegmentEntities)
            {
                if (rohrsegmentEntity != null)
                {
                    foreach (IDenDPNI dpni in rohrsegmentEntity.DependentEntities.Where(ce => ce is IDenDPNI).Cast<IDenDPNI>())
                    {
                        // Items are loaded only when the collection is empty, so an already filled
                        // DPNI is not loaded again.
                        if (dpni.Items.Count == 0)
                        {
                            dpni.Items.LoadFromDensDatabase(RohrnetzGewerkViewModel.RohrnetzModuleId);
                        }
                        
                        var sectionIDs = _UserRepository.LoadEntitiesOfXml<SectionID>(1, dpni.Handle);

                        foreach (SectionID sectionID in sectionIDs)
                        {
                            MarkHandle(sectionID.SectionHandle);
                        }
                    }
                }
            }
        }

        public void ShowAllTS()
        {
            foreach (LogicalLayer layer in _HaustechnikContext.LayerManager.LogicalLayers)
            {
                foreach (CadPluginObject cadPluginObject in layer.Cadobjects)
                {
                    // GetValue<CadEntity> returns entities of any type, and the as cast keeps only
                    // pipe segments.
                    RohrsegmentEntity rohrsegmentEntity = cadPluginObject.GetValue<CadEntity>() as RohrsegmentEntity;
                    if (rohrsegmentEntity != null)
                    {
                        foreach (IDenDPNI dpni in rohrsegmentEntity.DependentEntities.Where(ce => ce is IDenDPNI).Cast<IDenDPNI>())
                        {
                            if (dpni.Items.Count == 0)
                            {
                                dpni.Items.LoadFromDensDatabase(RohrnetzGewerkViewModel.RohrnetzModuleId);
                            }

                            var sectionIDs = _UserRepository.LoadEntitiesOfXml<SectionID>(1, dpni.Handle);

                            foreach (SectionID sectionID in sectionIDs)
                            {
                                MarkHandle(sectionID.SectionHandle);
                            }
                        }

                        // The line is read from the same plugin object, and segments without a
                        // CadLine get no node labels.
                        CadLine cadLine = cadPluginObject.GetValue<CadLine>();
                        if (cadLine != null)
                        {
                            int result;
                            // SectionId is a string, and only values that parse as Int32 are
                            // shown, in base 16: "255" is shown as ff, and "abc" gets no label.
                            // The variable result is reused for the end node below.
                            if (rohrsegmentEntity.StartKnotenpunktEntity != null && Int32.TryParse(rohrsegmentEntity.StartKnotenpunktEntity.SectionId, out result))
                            {
                                ShowText(cadLine.StartPoint, 30, Convert.ToString(result, 16));
                            }

                            if (rohrsegmentEntity.EndKnotenpunktEntity != null && Int32.TryParse(rohrsegmentEntity.EndKnotenpunktEntity.SectionId, out result))
                            {
                                ShowText(cadLine.EndPoint, 30, Convert.ToString(result, 16));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the first type that matches is labelled before returning. Objects of any other
        /// type, or a handle that resolves to nothing, get no label.
        /// </summary>
        private void MarkHandle(string handle)
        {
            var ce = CadInstanceProvider.CadGraphic.GetCadGraphicObject(handle);

            var line = ce as CadLine;
            if (line != null)
            {
                ShowText(line.MidPoint, 10, handle);
                return;
            }

            var polyline = ce as CadPolyLine;
            if (polyline != null)
            {
                ShowText(polyline.ClosedAreaCenter, 10, handle);
                return;
            }

            var text = ce as CadText;
            if (text != null)
            {
                ShowText(text.BasePoint, 10, handle);
            }
        }

        private void ShowTS(IDenDPNI dpni, int sectionID)
        {
            var dentItemTS = dpni.Items.GetFirstItem("TS");
            if (dentItemTS is DenItemWord)
            {
                var handle = Convert.ToInt32(((DenItemWord)dentItemTS).Value);

                var ce = CadInstanceProvider.CadGraphic.GetCadGraphicObject(handle);
                ShowText((ce as CadLine).MidPoint, 30, Convert.ToString(sectionID, 16));
            }
        }
    }
}
