/*
 * Tells the entity framework which entity class goes with a CAD object: lines marked as pipe
 * segments map to RohrsegmentEntity, objects carrying a RohrnetzEntity map to that entity's
 * runtime type, and anything else maps to null.
 */
using System;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel;

namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
    public class RohrnetzEntityFactory : CadEntityFactory
    {
        public override Type GetEntityType(CadGraphicObject cadObject)
        {
            if (IsRohrsegmentEntity(cadObject)) return typeof(RohrsegmentEntity);
            // Returning the runtime type lets derived component classes resolve to themselves.
            var bauteil = cadObject.EntityMetadataProvider == null ? null : cadObject.EntityMetadataProvider.Entity as RohrnetzEntity;
            return bauteil == null ? null : bauteil.GetType();
        }

        public override bool CanCreateEntity(string targetEntityClassId, CadGraphicObject fromCadObject)
        {
            // Accepts every target class and source object.
            return true;
        }

        private bool IsRohrsegmentEntity(CadGraphicObject cadObject)
        {
            var cadLine = cadObject as CadLine;
            if (cadLine == null) return false;
            
            // A line counts as a segment when either its metadata provider is a RohrsegmentEntity
            // or its class id names that class.
            if (cadLine.EntityMetadataProvider is RohrsegmentEntity) return true;
            return cadLine.EntityClassId == "RohrsegmentEntity";
        }
    }
}
