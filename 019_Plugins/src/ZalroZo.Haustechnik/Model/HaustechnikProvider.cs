using System;
using System.Linq;
using Talrovel.Interface.DPNI;
using ZalroZo.EntityModel;
using ZalroZo.EntityModel.Commands;

namespace ZalroZo.Haustechnik.Model
{
    /// <summary>
    /// Was der Benutzer im Dialog der Rohrnetzberechnung (DPNI) getan hat, bzw. was der Dialog tun soll.
    /// </summary>
    public enum AdsAction
    {
        General,
        Edit,
        UserCancel,
        UserFinish,
        UserContinueLater,
    }

    /// <summary>
    /// Die Verbindung der Befehle der Haustechnik zur Rohrnetzberechnung des Talrovel-Programms (DPNI): die Teilstrecke
    /// des bearbeiteten Objekts, ihre Dialoge und was der Benutzer in ihnen getan hat.
    /// </summary>
    public class HaustechnikProvider
    {
        private object _openDialog;

        /// <summary>
        /// Prüft, ob der Befehl ein Objekt mit DPNI-Daten bearbeitet, und liefert die Id seiner Teilstrecke (aus dem
        /// Datenpunkt "TS" seiner DPNI-Daten, 0, wenn es keinen hat).
        /// </summary>
        public bool CheckCurrentEntity(CadEntityCommand command, out int sectionId)
        {
            IDenDPNI dpni = command.Entity == null ? null : command.Entity.DependentEntities.OfType<IDenDPNI>().FirstOrDefault();
            var sectionItem = dpni == null ? null : dpni.Items.GetFirstItem("TS") as DenItemWord;
            sectionId = sectionItem == null ? 0 : Convert.ToInt32(sectionItem.Value);
            return dpni != null;
        }

        /// <summary>
        /// Prüft, ob der Befehl ein Objekt mit DPNI-Daten bearbeitet, und liefert die Id seiner Teilstrecke.
        /// </summary>
        public bool CheckCurrentEntity(CadEntityCommand command, int gewerkId, out int sectionId)
        {
            return CheckCurrentEntity(command, out sectionId);
        }

        /// <summary>
        /// Lädt die Teilstrecke in das Programm, ohne einen Dialog zu zeigen.
        /// </summary>
        public void LoadSectionSilent(int sectionId)
        {
            LoadedSectionId = sectionId;
        }

        /// <summary>
        /// Die Teilstrecke, die zuletzt geladen wurde.
        /// </summary>
        public int LoadedSectionId { get; private set; }

        /// <summary>
        /// Merkt sich den offenen Dialog einer Teilstrecke.
        /// </summary>
        public void HandleOpenSectionDialog(object dialog)
        {
            _openDialog = dialog;
        }

        /// <summary>
        /// Was der Benutzer im zuletzt geöffneten Dialog getan hat: ohne Dialog (und in den Dialogen ohne Fenster) hat er
        /// abgebrochen.
        /// </summary>
        public AdsAction CheckUserInput()
        {
            return AdsAction.UserCancel;
        }

        /// <summary>
        /// Beginnt die Eingabe der Teilstrecken, die der Benutzer später fortsetzt.
        /// </summary>
        public void StartActivitySections(CadEntityCommand command)
        {
            _openDialog = null;
        }
    }

    /// <summary>
    /// Eine Sitzung mit den Dialogen der Rohrnetzberechnung (DPNI) für ein Objekt.
    /// </summary>
    public class DpniAdsFile : IDisposable
    {
        private readonly HaustechnikProvider _haustechnikProvider;

        public DpniAdsFile(HaustechnikProvider haustechnikProvider)
        {
            _haustechnikProvider = haustechnikProvider;
        }

        /// <summary>
        /// Zeigt den Dialog der Teilstrecke (<see cref="AdsAction.Edit"/>) oder des Fließwegs des Objekts. Der Dialog
        /// des Programms hat hier kein Fenster und endet ohne Änderung (<see cref="DpniSectionDialog"/>,
        /// <see cref="DpniFlowPathDialog"/>).
        /// </summary>
        public dynamic ShowDpniDialog(int gewerkId, CadEntity entity, AdsAction action, int sectionId, bool haveUi = true, Action<DpniDialog> callBack = null)
        {
            DpniDialog dialog;
            if (action == AdsAction.Edit)
            {
                IDenDPNI dpni = entity == null ? null : entity.DependentEntities.OfType<IDenDPNI>().FirstOrDefault();
                dialog = new DpniSectionDialog(new SectionSource { Entity = dpni }, entity);
            }
            else
            {
                dialog = new DpniFlowPathDialog();
            }
            _haustechnikProvider.LoadSectionSilent(sectionId);
            if (callBack != null)
            {
                callBack(dialog);
            }
            return dialog;
        }

        public void Dispose()
        {
        }
    }
}
