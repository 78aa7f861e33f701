using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.ServiceLocator;
using ZalroZo.CadApi.Services;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.Engine.ServiceLocator;
using ZalroZo.Haustechnik.Entities.Ref;
using ZalroZo.Haustechnik.Factories;

namespace ZalroZo.Haustechnik.Errors
{
	public class ReferenzpunktOhneEtagenrahmenError : EntityErrorWithSmartEraseEntityFix
	{
	}
}
