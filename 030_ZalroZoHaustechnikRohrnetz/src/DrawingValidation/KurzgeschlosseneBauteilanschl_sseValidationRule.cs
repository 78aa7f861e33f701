using System.Collections.Generic;
using ZalroZo.Engine.Extensions;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Resources;
using ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules;
using ZalroZo.Haustechnik.Rohrnetz.ViewModels;
using ZalroZo.Haustechnik.Services.DrawingValidation;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.DrawingValidation
{
    public class KurzgeschlosseneBauteilanschlüsseValidationRule : DrawingValidationRule
    {
        public override void ValidateEntities(
            IEnumerable<CadEntity> zuPrüfendeEntities,
            GewerkViewModel zuPrüfendesGewerk )
        {
        }

        private void CreateErrorMessages()
        {
        }

        private void FindBadPipes( IEnumerable<CadEntity> entities )
        {
        }

        private void FindBadPipes( RohrsegmentEntityItem rohrsegmentEntityItem )
        {
        }
    }
}
