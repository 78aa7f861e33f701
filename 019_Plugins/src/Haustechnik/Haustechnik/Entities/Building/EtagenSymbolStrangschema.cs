/*
 * Draws a floor in the riser diagram as one block at a bottom-left point. The block holds an
 * EtagenSymbol frame as wide as the given width and as tall as the floor's storey height, plus a
 * "Bezeichnung" attribute with the floor's label.
 */
using Teigha.Geometry;
using ZalroZo.EntityModel;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.Haustechnik.Entities.Building
{
    public class EtagenSymbolStrangschema : CadSymbol<EtagenEntity>
    {
        private double _Breite;
        private Point3d _BottomLeftPoint;

        public EtagenSymbolStrangschema(EtagenEntity EtagenEntity, Point3d bottomLeftPoint, double breite)
        {
            Entity = EtagenEntity;
            _BottomLeftPoint = bottomLeftPoint;
            _Breite = breite;
        }

        /// <summary>
        /// Die Etage im Strangschema: ein Rahmen über die Breite des Gebäudes und die Geschosshöhe mit der Bezeichnung der Etage.
        /// </summary>
        protected override CadGraphicObject CreateCadObject()
        {
            var block = new CadBlock(_BottomLeftPoint);
            block.Add(new EtagenSymbol(Entity, _BottomLeftPoint, Entity.Hoehe, _Breite).CadBlockReference);
            // The label sits at the frame's bottom-left corner with a text height of a tenth of
            // the storey height, for example 0.3 for a 3 m storey.
            block.Add(new CadAttribute("Bezeichnung", Entity.Bezeichnung) { Position = _BottomLeftPoint, Height = Entity.Hoehe / 10 });
            return new CadBlockReference(block, _BottomLeftPoint) { AssignedEntityMetadataProvider = EntityMetadata };
        }
    }
}
