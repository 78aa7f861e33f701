using System.Collections.Generic;
using ZalroZo.Engine.Commands;
using ZalroZo.Engine.Extensions;
using ZalroZo.Engine.Model;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Api.Rohrnetz.Services;
using ZalroZo.Haustechnik.Constants;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.Management.Layers;
using ZalroZo.Haustechnik.Rohrnetz.Dialogs;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Resources;
using ZalroZo.Haustechnik.Rohrnetz.Services.Rohrnetz.Rules;
using ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules;
using ZalroZo.Haustechnik.Rohrnetz.ViewModels;
using ZalroZo.Haustechnik.Rohrnetz.ViewModels.Beschriftung;
using ZalroZo.Haustechnik.Rohrnetz.ViewModels.TreeView;
using ZalroZo.Haustechnik.Services.DrawingValidation;
using Talrovel.Symbols.Model;
using XmlCodableType = ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules.XmlCodableType;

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
