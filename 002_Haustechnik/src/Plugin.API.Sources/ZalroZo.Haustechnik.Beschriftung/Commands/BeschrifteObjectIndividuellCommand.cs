using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine;
using ZalroZo.EntityModel;
using ZalroZo.EntityModel.Beschriftung;
using ZalroZo.EntityModel.Markierung;
using ZalroZo.Haustechnik.Beschriftung.Daten;
using ZalroZo.Haustechnik.Beschriftung.ViewModels;
using ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Haustechnik.Rohrnetz.Commands.CommandAdapter;

namespace ZalroZo.Haustechnik.Beschriftung.Commands
{
    [CommandRegistration("LabelObjectIndividual", CommandAdapterType = typeof(IstBerechnetCommandAdapter))]
    public class BeschrifteObjectIndividuellCommand : BeschrifteObjectCommand
    {
        string _FirstBeschriftungsTyp;

        public override void GetUserInput(ref bool Cancel)
        {
            base.GetUserInput(ref Cancel);

            // After a cancelled pick ZuBeschriftendeEntity may be null, so nothing below may run.
            if (Cancel)
            {
                return;
            }

            // falls NACH-ENTITY (vorher "LISTENHILFE") im ehemaligen Template DAUER beinhaltete
            // ergibt das folgenden Footnote-String:
            // Dieses Feld wird nach dem Beschriften des Objektes angezeigt, 
            // das hier eingestellte Property wird hier im ehemaligen Feld ausgelesen
            ViewModel.FootnoteText = (ZuBeschriftendeEntity.GetValueString("NACH-ENTITY") == "DAUER") ? "LSTETT" : "FOOTNOTEAPPEND";

            // AlgoP-Beschriftungsfelder bearbeiten:
            // ermitteln des bereits im Projekt vorhandenen beschriftungstyp
            var beschriftungsData = ZuBeschriftendeEntity.GetValueString(ViewModel.FootnoteText);
            // falls sich die abgerufenen Property des Objektes von festgelegter Property (Default) unterscheidet
            if (_FirstBeschriftungsTyp != beschriftungsData && !string.IsNullOrEmpty(beschriftungsData))
            {
                // The template is only preselected when the entity carries a marking for the
                // stored type and an equal Vorlage is in ViewModel.Vorlagen; otherwise the current
                // selection stays.
                var vorlage = ZuBeschriftendeEntity.Markings[BeschriftungsVorlage.GetVorlagenMarkingName(beschriftungsData)] as BeschriftungsVorlage;
                var gefundeneVorlage = vorlage == null ? null : ViewModel.Vorlagen.FirstOrDefault(v => v.Vorlage == vorlage);
                if (gefundeneVorlage != null)
                {
                    CommandOptions.SelectedVorlage = gefundeneVorlage;
                    // The selected entry takes the name of the template found on the entity.
                    CommandOptions.SelectedVorlage.BeschriftungsName = vorlage.Name;
                }
            }
        }

        public override void ExecuteNonInteractive()
        {
            // The base call reads ZuBeschriftendeEntity again from ShownEntities, so the checks
            // below apply to that entity.
            base.ExecuteNonInteractive();

            // Checking by name before adding keeps the marking from being added twice.
            if (this.ZuBeschriftendeEntity == null)
            {
                return;
            }
            
            // AlgoP-Beschriftungsfelder bearbeiten:
            // falls nicht bereits im Projekt vorhanden
            if (!ZuBeschriftendeEntity.Markings.Contains(BeschriftungsVorlage.BeschriftungsVorlageMarking.Name))
            {
                // wird das neue Markings dem ausgewähltem Objet hinzugefügt
                ZuBeschriftendeEntity.Markings.Add(BeschriftungsVorlage.BeschriftungsVorlageMarking);
            }
        }
    }
}
