using ZalroZo.Haustechnik.Services.DrawingValidation;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.DrawingValidation
{
	public partial class FindRohrnetzEntitiesWithoutConnectionsValidationRule : IDrawingValidationRule
	{
	}
}
