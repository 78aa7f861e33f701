/*
 * Declares a public EntityError subtype that adds no members, so all its behaviour comes from
 * EntityError.
 */
using ZalroZo.EntityModel;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.ServiceLocator;
using ZalroZo.Haustechnik.ServiceLocator;
using ZalroZo.Haustechnik.Entities.Building;

namespace ZalroZo.Haustechnik.Errors
{
	public class UebereinanderliegendeEntitiesError : EntityError
	{
	}
}
