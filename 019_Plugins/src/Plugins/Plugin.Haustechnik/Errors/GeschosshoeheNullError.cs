using ZalroZo.EntityModel;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.ServiceLocator;
using ZalroZo.Haustechnik.ServiceLocator;
using ZalroZo.CadApi.Services;
using ZalroZo.EntityModel.Services;

namespace ZalroZo.Haustechnik.Errors
{
	public class GeschosshoeheNullError : EntityError
	{
	}
}
