/*
 * Declares a public EntityErrorWithSmartEraseEntityFix subtype that adds nothing and so inherits
 * that base's fix unchanged.
 */
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.ServiceLocator;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.Engine.ServiceLocator;

namespace ZalroZo.Haustechnik.Errors
{
	public class ReferenzpunktOhneEtagenrahmenError : EntityErrorWithSmartEraseEntityFix
	{
	}
}
