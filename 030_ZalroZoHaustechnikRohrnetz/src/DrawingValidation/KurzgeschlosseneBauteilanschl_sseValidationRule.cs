/*
 * Flags pipe segments that join two different connection items of the same component, which
 * short-circuits that component. ValidateEntities clears the previous result and puts all segments
 * and all RohrnetzEntity objects into one sweep-line run. After the run it checks the start and
 * end items of each segment. CreateErrorMessages then turns each flagged segment into an error
 * that names the segment's endpoints and attaches both the segment and the component.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
        /// <summary>
        /// Holds the segments flagged in the current run. Because it is an instance field,
        /// ValidateEntities clears it first so results from an earlier call are not reported again.
        /// </summary>
        private readonly List<RohrsegmentEntityItem> _badPipes = new List<RohrsegmentEntityItem>();

        public override void ValidateEntities(
            IEnumerable<CadEntity> zuPrüfendeEntities,
            GewerkViewModel zuPrüfendesGewerk )
        {
            _badPipes.Clear();
            FindBadPipes( zuPrüfendeEntities );
            CreateErrorMessages();
        }

        private void CreateErrorMessages()
        {
            foreach ( RohrsegmentEntityItem badPipe in _badPipes )
            {
                var text = ResourceHelper.GetResourceById<string>( "bauteilanschluesseKurzgeschlossen" );
                // First always finds a match here, because a segment is only flagged when its
                // start item has a connection item. If there are several, the first one names the
                // component.
                var bauteil = badPipe.StartItem.ConnectedItems.First( i => i.IsConnectionItem ).RohrnetzEntity;
                validationMessages.Add( new DrawingValidationErrorMessage( String.Format( text, badPipe.RohrsegmentEntity.Start, badPipe.RohrsegmentEntity.Ende ),
                    MessageTypeEnum.Error, new CadEntity[] { badPipe.RohrsegmentEntity, bauteil } ) );
            }
        }

        /// <summary>
        /// Verbindet mit der Sweep-Line die Enden der Rohre mit den Anschlüssen der Bauteile, die in ihnen liegen.
        /// </summary>
        private void FindBadPipes( IEnumerable<CadEntity> entities )
        {
            var algorithmus = new OverlappingSweepLineAlgorithmus();
            // Each segment is paired with the value AddRohrsegmentEntity returns, which supplies
            // the start and end items read after Execute.
            var rohre = entities.OfType<RohrsegmentEntity>().Select( rohr => new RohrsegmentEntityItem( rohr, algorithmus.AddRohrsegmentEntity( rohr ) ) ).ToList();
            entities.OfType<RohrnetzEntity>().ForEach( algorithmus.AddRohrnetzEntity );
            algorithmus.Execute();
            rohre.ForEach( FindBadPipes );
        }

        /// <summary>
        /// Ein Rohr, das zwei Anschlüsse desselben Bauteils verbindet, schließt sie kurz.
        /// </summary>
        private void FindBadPipes( RohrsegmentEntityItem rohrsegmentEntityItem )
        {
            var amEnde = rohrsegmentEntityItem.EndItem.ConnectedItems.Where( i => i.IsConnectionItem ).ToList();
            // Example: the start touches connection A of component K and the end touches
            // connection B of K, so the pipe is flagged. If both ends touch the same item A, the
            // ende != anfang test fails and the pipe is not flagged.
            if ( rohrsegmentEntityItem.StartItem.ConnectedItems.Where( i => i.IsConnectionItem ).Any( anfang => amEnde.Any( ende => ende.RohrnetzEntity == anfang.RohrnetzEntity && ende != anfang ) ) )
            {
                _badPipes.Add( rohrsegmentEntityItem );
            }
        }
    }
}
