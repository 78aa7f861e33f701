using System.Collections.Generic;
using Teigha.Geometry;
using ZalroZo.Haustechnik.Rohrnetz.Entities;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules
{
    public partial class IntersectionSweepLineItem
    {
        /// <summary>
        /// Ein Ende des Rohrs als Ereignis der Sweep-Line.
        /// </summary>
        public IntersectionSweepLineItem(RohrsegmentEntity rohrsegmentEntity, Point3d position)
        {
            // Position is the end of the pipe this event stands for. The segment itself is shared
            // by its end events.
            RohrsegmentEntity = rohrsegmentEntity;
            Position = position;
        }

        public RohrsegmentEntity RohrsegmentEntity { get; private set; }

        /// <summary>
        /// Die Kreuzungen, die am Anfang des Rohrs mit den Rohren gefunden wurden, die die Sweep-Line dort schneidet.
        /// </summary>
        public List<IntersectionItem> IntersectionItems { get; } = new List<IntersectionItem>();
    }
}
