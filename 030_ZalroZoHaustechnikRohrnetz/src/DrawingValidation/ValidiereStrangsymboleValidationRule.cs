/*
 * Validates strand symbols (StrangEntity) against the building's floors. ValidateEntities builds
 * one StrangInfo per symbol, listing the floors whose area contains the symbol's position. Every
 * symbol that lies in zero floors or in several floors is reported and dropped. The remaining
 * symbols are then checked for a missing network connection, for repeats of the same strand id on
 * the same layer and floor, and for floors returned by the strand's
 * GetEtagenOhneVerbundenesStrangsymbol. Each such finding adds one error message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalroZo.Engine.Extensions;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.Haustechnik.GebaeudeModel;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Resources;
using ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules;
using ZalroZo.Haustechnik.Services.DrawingValidation;
using Teigha.Geometry;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.DrawingValidation
{
    [Serializable]
    public class ValidiereStrangsymboleValidationRule : DrawingValidationRule
    {
        /// <summary>
        /// Groups a symbol with the floors that contain its position and its layer, so the later
        /// checks can group by layer and floor.
        /// </summary>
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
                    // Int32.MaxValue stands for "no floor". Infos that reach the grouping checks
                    // always have exactly one floor, so they never get this value.
                    return Int32.MaxValue;
                }
            }
        }

        public override void ValidateEntities(
            IEnumerable<CadEntity> zuPrüfendeEntities,
            GewerkViewModel zuPrüfendesGewerk )
        {
            var gebaeude = new Gebaeude( zuPrüfendesGewerk.CadDocument );
            var strangInfos = zuPrüfendeEntities.OfType<StrangEntity>().Select( strang => new StrangInfo
            {
                StrangEntity = strang,
                EtagenEntities = gebaeude.Etagen.Where( etage => etage.IsPointInside( Point3d.Origin + strang.Position ) ).ToList(),
                LayerId = strang.LayerID
            } ).ToList();

            // ToList fixes the filtered sequence, so all three checks below work on the same
            // symbols, each with exactly one floor.
            var strangInfosMitEtage = FindeStrangsymboleOhneEtage( strangInfos ).ToList();
            FindeStrangsymboleOhneVerbindung( strangInfosMitEtage );
            FindeDoppelteStrangssymboleInnerhalbEinerEtage( strangInfosMitEtage );
            FindeEtagenOhneStrangssymbol( strangInfosMitEtage );
        }

        private IEnumerable<StrangInfo> FindeStrangsymboleOhneEtage( IEnumerable<StrangInfo> _StrangInfos )
        {
            // This query is lazy and is evaluated twice, once by the loop and once by Except.
            // Except compares StrangInfo by reference, since the class does not override Equals.
            var ungueltigeEntities = _StrangInfos.Where( i => i.EtagenEntities.Count() != 1 );

            foreach ( var mitFehler in ungueltigeEntities )
            {
                var text = ResourceHelper.GetResourceById<string>( "strangsymbolIstKeinerEtageZugeordnet" );
                var strangName = mitFehler.StrangEntity.StrangId;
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

                // Connected symbols are skipped. Every other symbol gets one error.
                if ( strang.IstMitNetzVerbunden() )
                {
                    continue;
                }

                var etage = strangInfo.EtagenEntities.First();

                var text = ResourceHelper.GetResourceById<string>( "strangsymbolIstNichtVerbunden" );
                var strangName = strangInfo.StrangEntity.StrangId;
                var validationMessage = CreateMessage( strangInfo.StrangEntity.ID, String.Format( text, strangName ) );
                validationMessages.Add( validationMessage );
            }
        }

        private void FindeDoppelteStrangssymboleInnerhalbEinerEtage( IEnumerable<StrangInfo> _StrangInfos )
        {
            // Symbols count as duplicates when layer, strand id and floor number all match. Each
            // group yields one message, pointing at the first symbol's ID.
            foreach ( var doppelte in _StrangInfos.GroupBy( i => new { i.LayerId, i.StrangEntity.StrangId, i.EtageNr } ).Where( g => g.Count() > 1 ) )
            {
                var text = ResourceHelper.GetResourceById<string>( "strangsymboleMehrfachInEtage" );
                var validationMessage = CreateMessage( doppelte.First().StrangEntity.ID, String.Format( text, doppelte.Key.StrangId, doppelte.Key.EtageNr ) );
                validationMessages.Add( validationMessage );
            }
        }

        private void FindeEtagenOhneStrangssymbol( IEnumerable<StrangInfo> _StrangInfos )
        {
            // One StrangEntity is taken per layer and strand id. This way the floor check runs
            // once per strand rather than once per symbol.
            foreach ( var strang in _StrangInfos.GroupBy( i => new { i.LayerId, i.StrangEntity.StrangId } ).Select( g => g.First().StrangEntity ) )
            {
                foreach ( var etage in strang.GetEtagenOhneVerbundenesStrangsymbol() )
                {
                    var text = ResourceHelper.GetResourceById<string>( "etageOhneStrangsymbol" );
                    // One message per floor without a connected symbol, giving that floor's number
                    // and the strand id.
                    validationMessages.Add( CreateMessage( strang.ID, String.Format( text, etage.FloorNr, strang.StrangId ) ) );
                }
            }
        }
    }
}
