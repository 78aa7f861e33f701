/*
 * Attaches a label to one drawing object. GetUserInput binds the shared template selector as the
 * options, takes the first labelable object from a pick selection, and settles the label position.
 * That position comes from a start or end block among the shown entities, then from a prompted
 * point, then from the object's hang point. ExecuteNonInteractive builds the label settings from
 * the selected template, or from one named "Standardtype-Template", and adds a BeschriftungsSymbol
 * spanning from the position to the hang point. ToCommandString writes the template name, the text
 * and the position so the command can be replayed.
 */
namespace ZalroZo.Haustechnik.Beschriftung.Commands
{
    using ZalroZo.CadApi.GraphicPrimitives;
    using ZalroZo.EntityModel;
    using ZalroZo.EntityModel.Beschriftung;
    using ZalroZo.EntityModel.Markierung;
    using ZalroZo.Haustechnik.Beschriftung.Entities;
    using ZalroZo.Haustechnik.Beschriftung.ViewModels;
    using ZalroZo.Haustechnik.Rohrnetz.Commands.CommandAdapter;
    using Teigha.DatabaseServices;
    using Teigha.Geometry;
    using System;
    using System.Linq;
    using ZalroZo.Engine.CommandModel;

    [CommandRegistration("LabelObject", CommandAdapterType = typeof(IstBerechnetCommandAdapter))]
    public partial class BeschrifteObjectCommand : BeschriftungsCommand
    {
        /// <summary>
        /// Filled only in ExecuteNonInteractive. It holds the template's settings for the target
        /// entity and supplies the label text.
        /// </summary>
        BeschriftungsSetting _Setting;
        TextOrientation? _LastRotation;
        Point3d? _BeschriftungsPosition;
        string _BeschriftungsText;
        IBeschriftbareEntity _ZuBeschriftendeEntity;

        public Point3d? BeschriftungsPosition
        {
            get
            {
                return this._BeschriftungsPosition;
            }

            set
            {
                this._BeschriftungsPosition = value;
            }
        }

        public string BeschriftungsText
        {
            get
            {
                return this._BeschriftungsText;
            }

            set
            {
                this._BeschriftungsText = value;
            }
        }

        public IBeschriftbareEntity ZuBeschriftendeEntity
        {
            get
            {
                return this._ZuBeschriftendeEntity;
            }

            set
            {
                this._ZuBeschriftendeEntity = value;
            }
        }

        public override void GetUserInput(ref bool Cancel)
        {
            // This is the same singleton that EditLabellingOptions opens. The template chosen in
            // that dialog is therefore the one BeschriftungsVorlage returns here.
            this.CommandOptions = BeschriftungsVorlagenSelectorViewModel.Instance;
            PickBoxSelectionResult selection = new PickBoxSelectionResult(Context, Cancel);
            // Only the first labelable drawing in the selection is used; any others are ignored.
            this._ZuBeschriftendeEntity = selection.QueryDrawings().OfType<IBeschriftbareEntity>().FirstOrDefault();
            // Cancel is overwritten rather than combined with the incoming value. An aborted pick
            // or a selection with no labelable object both stop the command.
            Cancel = selection.IsAbort || this._ZuBeschriftendeEntity == null;
            if (Cancel)
            {
                return;
            }

            // GetBeschriftungsPosition already stores the position when it finds a start or end
            // block. The prompt runs only when it finds none. If the prompt also yields null, the
            // object's hang point is used.
            if (this.GetBeschriftungsPosition() == null)
            {
                this._BeschriftungsPosition = this.MessageService.GetPoint("Position: ") ?? this._ZuBeschriftendeEntity.AufhängePunkt;
            }
        }

        /// <summary>
        /// Walks ShownEntities in order and returns the first block reference that carries an
        /// attribute tagged "ANFANG" or "ENDE". Before returning, it stores the centre of that
        /// block's OrthoEllipse bounding box as the label position. The tag comparison is exact and
        /// case-sensitive, and the method returns null when no block qualifies.
        /// </summary>
        protected CadBlockReference GetBeschriftungsPosition()
        {
            foreach (CadEntity Entity in this.ShownEntities)
            {
                CadBlockReference Cycle = Entity.UnderlyingCadObject as CadBlockReference;
                if (Cycle != null)
                {
                    bool HasStartAttribut = false;
                    bool HasEndAttribut = false;
                    foreach (DBObject Attribut in Cycle.AttributeCollection)
                    {
                        AttributeReference Attr = Attribut as AttributeReference;
                        if (Attr.Tag == "ANFANG")
                        {
                            HasStartAttribut = true;
                        }
                        else if (Attr.Tag == "ENDE")
                        {
                            HasEndAttribut = true;
                        }
                    }

                    // A start tag and an end tag lead to the same result, so it makes no
                    // difference which one the block carries.
                    if ((HasStartAttribut))
                    {
                        this._BeschriftungsPosition = Cycle.OrthoEllipse.BoundingBox.Center;
                        return Cycle;
                    }

                    if (HasEndAttribut)
                    {
                        this._BeschriftungsPosition = Cycle.OrthoEllipse.BoundingBox.Center;
                        return Cycle;
                    }
                }
            }

            return null;
        }

        public override void ExecuteNonInteractive()
        {
            // The target is read again from ShownEntities here; the field set during input is not
            // reused.
            this._ZuBeschriftendeEntity = this.ShownEntities.FirstOrDefault(en => en is IBeschriftbareEntity) as IBeschriftbareEntity;
            // "Standardtype-Template" is the same name that ToCommandString writes when no
            // template is selected.
            this._Setting = (this.BeschriftungsVorlage ?? BeschriftungsVorlage.CreateBeschriftungsvorlage("Standardtype-Template")).GetBeschriftungsSetting(this._ZuBeschriftendeEntity);
            this._BeschriftungsText = this._Setting.BeschriftungsText;
            // _BeschriftungsPosition must be set by this point; reading .Value on an empty
            // nullable throws InvalidOperationException.
            new BeschriftungsSymbol(Context.CurrentDocument, this._BeschriftungsPosition.Value, this._ZuBeschriftendeEntity.AufhängePunkt, this._ZuBeschriftendeEntity, this._Setting).AddToDrawing(Context.CurrentDocument);
        }

        public override string ToCommandString()
        {
            // The invariant culture keeps '.' as the decimal separator. For example, (1.5, 2, 0)
            // becomes new Teigha.Geometry.Point3d(1.5,2,0).
            string positionAsString = string.Format(System.Globalization.CultureInfo.InvariantCulture, "new Teigha.Geometry.Point3d({0},{1},{2})", this.BeschriftungsPosition.Value.X, this.BeschriftungsPosition.Value.Y, this.BeschriftungsPosition.Value.Z);
            string beschriftungsTypeAsString = this.BeschriftungsVorlage != null ? this.BeschriftungsVorlage.Name : "Standardtype-Template";
            // Quotes inside the label text are doubled, the same way AddText escapes its text.
            return base.ToCommandString() + string.Format(" \"{0}\" \"{1}\" {2}", beschriftungsTypeAsString, this.BeschriftungsText.Replace("\"", "\"\""), positionAsString);
        }
    }
}
