/*
 * Reports pipe segments that the sweep-line algorithm links to each other as drawing validation
 * errors. Every RohrsegmentEntity among the checked entities is added to one
 * OverlappingSweepLineAlgorithmus, which runs once. Then each start item's connected items yield
 * one error per pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
            var algorithmus = new OverlappingSweepLineAlgorithmus();
            foreach ( RohrsegmentEntity rohr in zuPrüfendeEntities.OfType<RohrsegmentEntity>() )
            {
                algorithmus.AddRohrsegmentEntity( rohr );
            }
            // All segments are added before Execute runs, so the connections read below come from
            // the complete set.
            algorithmus.Execute();

            // Only start items are walked, so each segment's connections are read through one
            // item.
            foreach ( OverlappingSweepLineItem item in algorithmus.Items.Where( i => i.IsStartItem ) )
            {
                foreach ( OverlappingSweepLineItem anderes in item.ConnectedItems )
                {
                    var text = ResourceHelper.GetResourceById<string>( "rohreUeberlappen" );
                    // Format arguments 0 to 3 are this segment's start and end, then the other
                    // segment's start and end.
                    validationMessages.Add( new DrawingValidationErrorMessage( String.Format( text, item.RohrsegmentEntity.Start, item.RohrsegmentEntity.Ende, anderes.RohrsegmentEntity.Start, anderes.RohrsegmentEntity.Ende ),
                        MessageTypeEnum.Error, new CadEntity[] { item.RohrsegmentEntity, anderes.RohrsegmentEntity } ) );
                }
            }
        }
    }
}
