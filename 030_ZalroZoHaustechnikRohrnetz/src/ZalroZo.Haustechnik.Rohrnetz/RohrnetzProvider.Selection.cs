using System.Collections.Generic;
using System.Linq;
using ZalroZo.EntityModel;
using ZalroZo.EntityModel.Commands;
using ZalroZo.Haustechnik.ViewModels.ModuleFunctions;

namespace ZalroZo.Haustechnik.Rohrnetz
{
    public partial class RohrnetzProvider : IGewerkFunction
    {
        /// <summary>
        /// Lässt den Benutzer im Befehl Objekte wählen, die die Bedingung erfüllen: die ausgewählten Objekte der Zeichnung
        /// des Befehls (bei einer Einzelauswahl das erste). Ohne passende Auswahl bricht der Befehl ab.
        /// </summary>
        public static IEnumerable<CadEntity> SelectEntities(string prompt, EntitySelectionCriteria criteria, CadEntityCommand command, ref bool cancel)
        {
            // The filter runs before Take(1), so a single selection keeps the first entity that
            // meets the criteria, not the first one picked.
            List<CadEntity> entities = command.Selector.SelectEntities<CadEntity>(prompt).Where(criteria.Filter).ToList();
            if (criteria.SingleSelection)
            {
                entities = entities.Take(1).ToList();
            }
            // An empty result sets cancel and returns an empty list, not null.
            cancel = !entities.Any();
            return entities;
        }
    }
}
