/*
 * Defines a label entity that points at another drawing entity through the handle in
 * BeschrifteteEntityHandle, along with the editor that opens the label dialog for it. Its
 * appearance is drawn by a BeschriftungsSymbol, which is rebuilt on move, on update and after
 * editing. The label counts as connected only while the target resolves and its hashtag-expanded
 * text still equals the text the current format produces. Once that link breaks, an update erases
 * the label. Erasing cascades to every entity in Bezugsverweise and reports the change through
 * BezugAktualisiert.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Teigha.Geometry;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.EntityModel;
using ZalroZo.EntityModel.Commands;
using ZalroZo.EntityModel.Editors;
using ZalroZo.Haustechnik.Beschriftung.ViewModels;
using ZalroZo.EntityModel.Beschriftung;
using BeschriftungResources = ZalroZo.Haustechnik.Beschriftung.Properties.Resources;

namespace ZalroZo.Haustechnik.Beschriftung.Entities
{
    [CadEntityRegistration("BeschriftungsEntity", "Beschriftungsfeld", EditorType = typeof(BeschriftungsEntityEditor))]
    public partial class BeschriftungsEntity : CadEntity
    {
        public String BeschriftungsText { get; set; }
        public String BeschrifteteEntityHandle { get; set; }

        /// <summary>
        /// Maps a text angle in radians plus a user rotation in degrees to one of four quarter
        /// bands. For example, text π/2 with user 90 gives π, which is above 3π/4, so the result is
        /// Angle180 and upside down. Text 0 with user −60 gives −1.047, which is at or below −π/4,
        /// so the result is Angle90cw and upside down.
        /// </summary>
        public static TextOrientation GetResultingRotation(Double textRotation, Double userRotation)
        {
            // Only the user rotation is in degrees and is converted here; the text rotation is
            // already in radians.
            var rotation = textRotation + userRotation * Math.PI / 180;
            // A single wrap step brings the sum into (−π, π] only when it starts within (−3π, 3π].
            if (rotation > Math.PI) rotation -= Math.PI*2; // 360°
            if (rotation <= -Math.PI) rotation += Math.PI*2; // 360°

            var isUpsideDown = false;

            CadBlock.Rotation angleType;
            // The bands are checked from the outside in. Both ends beyond ±3π/4 give Angle180, the
            // lower quarter gives Angle90cw, and both of these count as upside down. The upper
            // quarter gives Angle90ccw, and everything within ±π/4 gives Angle0.
            if (rotation <= -(3 * Math.PI) / 4)
            {
                angleType = CadBlock.Rotation.Angle180;
                isUpsideDown = true;
            }
            else if (rotation <= -Math.PI / 4)
            {
                angleType = CadBlock.Rotation.Angle90cw;
                isUpsideDown = true;
            }
            else if (rotation > (3 * Math.PI) / 4)
            {
                angleType = CadBlock.Rotation.Angle180;
                isUpsideDown = true;
            }
            else if (rotation > Math.PI / 4)
            {
                angleType = CadBlock.Rotation.Angle90ccw;
            }
            else
            {
                angleType = CadBlock.Rotation.Angle0;
            }
            return new TextOrientation(angleType, isUpsideDown, rotation);
        }

        public override void MoveEntity(CadBlockReference originalBlockRef, CadBlockReference movedBlockRef)
        {
            // The block rotation change is in radians. It is converted to degrees and subtracted
            // from the symbol's user rotation.
            var relativRotation = movedBlockRef.Rotation - originalBlockRef.Rotation;

            var beschriftungsSymbol = new BeschriftungsSymbol(this);
            beschriftungsSymbol.Rotation -= relativRotation * 180 / Math.PI;
            // This keeps the rebuilt label drawn above the moved block.
            beschriftungsSymbol.CadBlockReference.MoveToFront();

            foreach (var bezug in Bezugsverweise)
            {
                // Each referencing entity is moved onto the label layer derived from the moved
                // block's layer, then refreshed.
                bezug.EntityId = BeschriftungsSymbol.GetBeschriftungsLayerId(movedBlockRef.LayerID);
                bezug.Update();
            }
        }

        public override void Erase()
        {
            // This guard makes repeated calls no-ops, so the cascade and the BezugAktualisiert
            // notice run only once.
            if (IsErased) return;
            foreach (var beschriftungsEntity in Bezugsverweise)
            {
                beschriftungsEntity.Erase();
            }
            
            BezugAktualisiert("Löschen des Beschriftungsentities");
            IsErased = true;
        }

        public override void EraseSmart(SmartEraseOptions smartEraseOptions)
        {
            // Unlike Erase, this also smart-erases the labelled entity when its handle resolves.
            // It has no IsErased guard.
            CadDocument.Entities.Get(BeschrifteteEntityHandle)?.EraseSmart(smartEraseOptions);
            foreach (var beschriftungsEntity in Bezugsverweise)
            {
                beschriftungsEntity.EraseSmart(smartEraseOptions);
            }
            BezugAktualisiert("EraseSmart des Beschriftungsentities");
            IsErased = true;
        }

        internal void UpdateFromTargetEntity()
        {
            var targetEntity = CadDocument.Entities.Get(BeschrifteteEntityHandle);
            // The label is erased when the handle no longer resolves, the target is already
            // erased, or the text no longer matches the target. The return prevents rebuilding a
            // symbol for a label that has just been erased.
            if (targetEntity == null || (targetEntity as CadEntity).IsErased || !FahneIstVerbundenMit(targetEntity as CadEntity))
            {
                Erase();
                return;
            }

            // The text is regenerated from the target so that changed target values appear on the
            // label.
            UpdateSymbol(GetBeschriftungsText());
        }

        internal void UpdateSymbol(string beschriftungsText)
        {
            var textRotation = GetTextRotation();
            // Building a new symbol from the stored leader start and position redraws the label in
            // place.
            var beschriftungsSymbol = new BeschriftungsSymbol(this, FahnenAnfangsPunkt, Position.Position);
            // GetTextRotation yields radians, but the symbol's Rotation is kept in degrees.
            beschriftungsSymbol.Rotation = textRotation.Rotation * 180 / Math.PI;
            beschriftungsSymbol.CadBlockReference.MoveToFront();
        }


        /// <summary>
        /// The label is connected only if the handle matches and the stored text, after hashtag
        /// replacement against the target, equals the expansion of the expected template. For
        /// Abgang, two pipe templates are accepted: one with the DIN suffix and one without. Any
        /// other Art is never connected.
        /// </summary>
        private bool FahneIstVerbundenMit(CadEntity targetEntity)
        {
            if (targetEntity == null)
                return false;
            if (BeschrifteteEntityHandle != targetEntity.CadObjectId)
                return false;

            switch (Art)
            {
                case BeschriftungsArt.Waagerecht:
                case BeschriftungsArt.Senkrecht:
                case BeschriftungsArt.SenkrechtChiffre:
                    return HashtagErsetzen(GetTitelFormat(), targetEntity) ==
                           HashtagErsetzen(BeschriftungsText, targetEntity);
                case BeschriftungsArt.Abgang:
                    return HashtagErsetzen(BeschriftungsText, targetEntity) ==
                           HashtagErsetzen("ROHRLEITUNG #DN, #DIN", targetEntity) ||
                           HashtagErsetzen(BeschriftungsText, targetEntity) ==
                           HashtagErsetzen("ROHRLEITUNG #DN", targetEntity);
                default: return false;
            }
        }

        public override bool Validate()
        {
            // A label is valid only when the base checks pass and it is still connected to the
            // entity behind its handle.
            var parentEntity = FahneIstVerbundenMit(CadDocument.Entities.Get(BeschrifteteEntityHandle) as CadEntity);
            return base.Validate() && parentEntity;
        }

        /// <summary>
        /// This mirrors the templates in FahneIstVerbundenMit. For Abgang it always uses the form
        /// that includes the DIN suffix, and any other Art keeps the stored text unchanged.
        /// </summary>
        private string GetBeschriftungsText()
        {
            switch (Art)
            {
                case BeschriftungsArt.Waagerecht:
                case BeschriftungsArt.Senkrecht:
                case BeschriftungsArt.SenkrechtChiffre:
                    return HashtagErsetzen(GetTitelFormat());
                case BeschriftungsArt.Abgang:
                    return HashtagErsetzen("ROHRLEITUNG #DN, #DIN");
                default: return BeschriftungsText;
            }
        }

        public BeschriftungsEntity() : base()
        {

        }
    }

    class BeschriftungsEntityEditor : ICadEntityEditor
    {
        public bool Edit(CadDocument cadDocument, IEnumerable<CadEntity> entities)
        {
            // An existing list is reused as is; otherwise the sequence is materialised once so
            // that Count and the index below do not enumerate it again.
            var cadEntities = entities as IList<CadEntity> ?? entities.ToList();
            // Only a selection of exactly one label can be edited here; anything else returns
            // false without opening the dialog.
            if (cadEntities.Count != 1 ||
                cadEntities.Any(t => !(t is BeschriftungsEntity)))
            {
                return false;
            }
            var beschriftungsEntity = cadEntities[0] as BeschriftungsEntity;

            // Setting WizardStepIndex to 1 starts the dialog at that step rather than at step 0.
            var viewmodel =
                new BeschriftungsEditorViewModel(ApplicationServices.Get<IEditBeschriftungsDialog>(), cadDocument.WindowHandle) {WizardStepIndex = 1};

            var parentEntity = cadDocument.Entities.Get(beschriftungsEntity.BeschrifteteEntityHandle);

            var zuBeschriftendeEntity = parentEntity as IBeschriftbareEntity;

            // Without a target that implements IBeschriftbareEntity, there is no setting to edit,
            // so false is returned.
            if (zuBeschriftendeEntity != null)
            {
                if (!viewmodel.EditInformation(beschriftungsEntity, new BeschriftungsSetting(beschriftungsEntity, zuBeschriftendeEntity), zuBeschriftendeEntity, beschriftungsEntity.Art))
                {
                    return false;
                }
                // After a confirmed edit, the symbol is rebuilt and the graphic filter is
                // refreshed so that the drawing shows the new text.
                beschriftungsEntity.UpdateSymbol(beschriftungsEntity.BeschriftungsText);
                BeschriftungsGraphicFilter.Instance.Update();
                return true;
            }
            return false;
        }
    }
}
