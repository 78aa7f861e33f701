/*
 * A reference point entity whose position is the centre of its bounding box. Its floor is the
 * first floor entity in the document whose frame contains that centre. The document lookup of
 * floor entities runs lazily, once per instance, on the first read of Etage. Its symbol is a
 * ReferencePointSymbol bound to this entity.
 */
using ZalroZo.Haustechnik.Configuration;
using ZalroZo.EntityModel;
using ZalroZo.CadApi.GraphicPrimitives;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Teigha.Geometry;

namespace ZalroZo.Haustechnik.Entities.Building
{
    [CadEntityRegistration("Referenzpunkt", "Referenzpunkt", EtagenEntity.DefaultLayer)]
    public class ReferencePointEntity : CadEntity
    {

        #region property


        [Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        private Lazy<IEnumerable<EtagenEntity>> _Etagen;

        public Point3d CenterPoint
        {
            get {
                // Recomputed from the bounding box on every read, so the point follows the
                // entity's current geometry.
                return GetBoundingBox().Center;
                    }
        }

        #endregion

        #region contructor

        public ReferencePointEntity() {
            _Etagen = new Lazy<IEnumerable<EtagenEntity>>(GetEtagenEntites);
        }

        #endregion

        #region properties

        [System.Xml.Serialization.XmlIgnore]
        [Browsable(false)]
        public EtagenEntity Etage
        {
            get {
                // Yields null when no floor frame contains the centre point, and with overlapping
                // frames the first one found is taken.
                return _Etagen.Value.FirstOrDefault(etage => etage.IsPointInside(CenterPoint));
                }
        }

        #endregion

        #region methods

        private IEnumerable<EtagenEntity> GetEtagenEntites() {
            return CadDocument.Entities.Find<EtagenEntity>();
        }

        #endregion

        #region CadEntity Overrides

        public override bool Validate() {
            return true;
        }

        public override bool OnEntityAdded() {
            return true;
        }

        public override ICadSymbol CreateSymbol() {
            return new ReferencePointSymbol { Entity = this };
        }
        #endregion

        #region helpers
        private bool IsMatchingReferencePoint(ReferencePointEntity item) {
            return true;
        }
        #endregion

    }
}
