/*
 * Declares a contract for labelling on a CAD document: creating labels for labelable entities from
 * a template string and a flag, deleting labels of given entities, and updating labelling.
 */
using System.Collections.Generic;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.EntityModel;
using ZalroZo.EntityModel.Beschriftung;

namespace ZalroZo.Haustechnik.Beschriftung.Contracts
{
	public interface IBeschriftungsService
	{
		bool ShowDebugData { get; set; }
		void ErstelleBeschriftung(CadDocument cadDocument, IEnumerable<IBeschriftbareEntity> zubeschriftendeEntities,
			string beschriftungsVorlage, bool beschriftungAnpassen);

		void LöscheBeschriftungsFelder(CadDocument cadDocument, IEnumerable<CadEntity> zulöschendeEntities);
		void UpdateLabeling(CadDocument cadDocument);
	}
}
