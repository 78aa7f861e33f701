/*
 * Pairs a CadEntityConnection with a RohrsegmentEntity in two settable properties, with no
 * behaviour of its own.
 */
using ZalroZo.Haustechnik.Rohrnetz.Entities;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules
{
    public class RohrnetzEntityConnection
    {
        public CadEntityConnection CadEntityConnection { get; set; }

        public RohrsegmentEntity RohrsegmentEntity { get; set; }
    }
}
