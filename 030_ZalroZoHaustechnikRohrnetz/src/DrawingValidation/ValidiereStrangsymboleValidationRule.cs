using System;
using System.Collections.Generic;
using System.Linq;
using ZalroZo.Engine.Extensions;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Resources;
using ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules;
using ZalroZo.Haustechnik.Services.DrawingValidation;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.DrawingValidation
{
    [Serializable]
    public class ValidiereStrangsymboleValidationRule : DrawingValidationRule
    {
        private class StrangInfo
        {
            public StrangEntity StrangEntity { get; set; }
            public IEnumerable<EtagenEntity> EtagenEntities { get; set; }
            public string LayerId { get; set; }
            public Int32 EtageNr
            {
                get
                {
                    var etage = EtagenEntities.FirstOrDefault();
                    if ( etage != null )
                        return etage.FloorNr;
                    return Int32.MaxValue;
                }
            }
        }

        public override void ValidateEntities(
            IEnumerable<CadEntity> zuPrüfendeEntities,
            GewerkViewModel zuPrüfendesGewerk )
        {
        }

        private IEnumerable<StrangInfo> FindeStrangsymboleOhneEtage( IEnumerable<StrangInfo> _StrangInfos )
        {
            var ungueltigeEntities = _StrangInfos.Where( i => i.EtagenEntities.Count() != 1 );

            foreach ( var mitFehler in ungueltigeEntities )
            {
                var text = ResourceHelper.GetResourceById<string>( "strangsymbolIstKeinerEtageZugeordnet" );
                var strangName = mitFehler.StrangEntity.PropertyAssignments.First( s => s.ObjectDefinition.Code == "STR" ).Value;
                var validationMessage = CreateMessage( mitFehler.StrangEntity.ID, String.Format( text, strangName ) );
                validationMessages.Add( validationMessage );
            }

            return _StrangInfos.Except( ungueltigeEntities );
        }

        private void FindeStrangsymboleOhneVerbindung( IEnumerable<StrangInfo> _StrangInfos )
        {
            foreach ( var strangInfo in _StrangInfos )
            {
                var strang = strangInfo.StrangEntity;

                if ( strang.IstMitNetzVerbunden() )
                {
                    continue;
                }

                var etage = strangInfo.EtagenEntities.First();

                var text = ResourceHelper.GetResourceById<string>( "strangsymbolIstKeinerEtageZugeordnet" );
                var strangName = strangInfo.StrangEntity.PropertyAssignments.First( s => s.ObjectDefinition.Code == "STR" ).Value;
                var validationMessage = CreateMessage( strangInfo.StrangEntity.ID, String.Format( text, strangName ) );
                validationMessages.Add( validationMessage );
            }
        }

        private void FindeDoppelteStrangssymboleInnerhalbEinerEtage( IEnumerable<StrangInfo> _StrangInfos )
        {
        }

        private void FindeEtagenOhneStrangssymbol( IEnumerable<StrangInfo> _StrangInfos )
        {
        }
    }
}
