/*
 * Doppeldosen variant built through the parameterless base constructor, so it places the
 * RohrnetzDoppeldoseSymbolId block. Its CanConnect accepts every connection and pipe.
 */
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.Haustechnik.Rohrnetz.Entities;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.BauteilAnbindung
{
	internal class MitHyTwinAnbindenStrategie : MitDoppeldosenAnbindenStrategie
	{
		private readonly string[] _mitHytwinAnbindbareSymbole = new[] { "ee16dd3c-e75b-4831-9c6c-0b0810156f6e", "3bbcef3c-ea09-4ac3-997c-956e9471d403", "1f3ae0c1-058c-41dd-b443-2f72f6e89591", "28C0F27F-12C0-422F-8B9A-6E4C8E05084D" }; //HT_Einhebel, HT_KV_Ecke, HT_LC_Becken, HT_Wandbatterie
		private readonly string[] _mitHytwinAnbindbareLayer = new[] { "GFK_Objekte" };

		public MitHyTwinAnbindenStrategie()
			: base()
		{
		}

		public override bool CanConnect(CadEntityConnection anzubindenderAnschluss, RohrsegmentEntity anzubindendesRohr)
		{
			return true;
		}
	}
}
