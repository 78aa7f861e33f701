using System;
using System.Collections.Generic;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Resources;
using ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules;
using ZalroZo.Haustechnik.Services.DrawingValidation;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.DrawingValidation
{
    [Serializable]
    public class FindOverlappingPipesValidationRule : DrawingValidationRule
    {
        public override void ValidateEntities(
            IEnumerable<CadEntity> zuPrüfendeEntities,
            GewerkViewModel zuPrüfendesGewerk )
        {
        }
    }
}
