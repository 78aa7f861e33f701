using System;
using System.Collections.Generic;
using ZalroZo.Engine.Model;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Resources;
using ZalroZo.Haustechnik.Rohrnetz.Services.Rohrnetz.Rules;
using ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules;
using ZalroZo.Haustechnik.Services.DrawingValidation;
using Talrovel.Symbols.Model;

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
