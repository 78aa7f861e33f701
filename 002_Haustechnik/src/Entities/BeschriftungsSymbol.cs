/*
 * Builds the drawn block for a label: a bordered rectangle holding the text lines, plus a leader
 * line (Fahne) when the leader start lies more than 0.1 from the label position. Three public
 * constructors cover a new label for an entity (which takes over the points of an existing label
 * with the same handle), a rebuild from a stored BeschriftungsEntity, and explicitly given points.
 * The text direction comes from the angle between the leader start and the position plus the user
 * Rotation. It is then turned by the Quer flag and may be fixed by Art when IsTextOnFile is set.
 * After the symbol is added to a drawing, its layer takes the visibility and colour of the
 * labelled entity's layer.
 */
using ZalroZo.Engine;

using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.GraphicPrimitives.BackgroundTextStyle;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Beschriftung.ViewModels;
using BeschriftungResources = ZalroZo.Haustechnik.Beschriftung.Properties.Resources;

using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using Teigha.DatabaseServices;
using Teigha.Colors;
using ZalroZo.EntityModel.Beschriftung;
using System.Windows;
using System.Windows.Media;
using ZalroZo.Haustechnik.Beschriftung.Entities;
using ZalroZo.Haustechnik.LayerModel;

namespace ZalroZo.Haustechnik.Beschriftung.Entities
{
    public class BeschriftungsSymbol : CadSymbol<BeschriftungsEntity>
    {
        /// <summary>
        /// The result is the label layer's group digit, then the given layer's group digit followed
        /// by "_", then "_" and the label layer id. With digits d1 and d2 and label layer L this
        /// gives "d1d2__L"; with an empty or null layerId it gives "d1_L".
        /// </summary>
        public static string GetBeschriftungsLayerId(string layerId)
        {
            var textLayer = LogicalLayers.Beschriftung;
            var ebene = String.IsNullOrEmpty(layerId) ? "" : LayerConverter.GetLayerGroupDigit(layerId) + "_";
            return string.Format("{0}{1}_{2}",
                LayerConverter.GetLayerGroupDigit(textLayer.CadLayerID),
                ebene,
                textLayer.CadLayerID);
        }

        private CadDocument _CadDocument;
        internal readonly BeschriftungsSetting _BeschriftungsSetting;
        private readonly IBeschriftbareEntity _BeschrifteteEntity;
        internal TextOrientation _TextOrientation;
        /// <summary>
        /// This is fixed at construction, except where the rebuild constructor recomputes it after
        /// moving the leader start.
        /// </summary>
        private readonly Boolean _MitFahne;
        public String _TextStyle;
        private Point3d _FahnenAnfangsPunkt;
        private readonly Point3d _Position;


        /// <summary>
        /// The layer copy runs after the base call because it reads the layer of CadBlockReference.
        /// </summary>
        public override void AddToDrawing(CadDocument cadDocument)
        {
            base.AddToDrawing(cadDocument);
            CopyLayerFromBeschrifteteEntity(cadDocument);
        }


        /// <summary>
        /// This is the user rotation in degrees, passed as userRotation to GetResultingRotation.
        /// </summary>
        public double Rotation { get; set; }
        /// <summary>
        /// Erstelle ein BeschriftungsSymbol
        /// </summary>
        /// <param name="cadDocument"></param>
        /// <param name="zuBeschriftendeEntity"></param>
        /// <param name="beschriftungstext"></param>
        public BeschriftungsSymbol(CadDocument cadDocument, IBeschriftbareEntity zuBeschriftendeEntity, string beschriftungstext) : this(cadDocument)
        {
            _BeschrifteteEntity = zuBeschriftendeEntity;
            _BeschriftungsSetting = new BeschriftungsSetting(beschriftungstext, _BeschrifteteEntity);
            // Both points start at the hanging point, which means no leader unless an existing
            // label supplies other points.
            _Position = _FahnenAnfangsPunkt = _BeschrifteteEntity.AufhängePunkt;
            // When a label for the same target handle already exists, the first one found lends
            // its leader start and position.
            var beschriftungsEntity = _CadDocument.Entities.Find<BeschriftungsEntity>()
                         .FirstOrDefault(x =>x.BeschrifteteEntityHandle == _BeschrifteteEntity.CadObjectId);

            if (beschriftungsEntity != null)
            {
                _FahnenAnfangsPunkt = beschriftungsEntity.FahnenAnfangsPunkt;
                _Position = beschriftungsEntity.Position.Position;
            }


            // Rotation is reset before GetTextRotation, which reads it.
            Rotation = 0;
            _TextOrientation = GetTextRotation();
            // Points closer than 0.1 drawing units are treated as one point, so no leader is
            // drawn.
            _MitFahne = ((_Position - _FahnenAnfangsPunkt).Length > 0.1);
        }

        /// <summary>
        /// Omitted points fall back to the values stored on the entity, and a missing TitelFormat
        /// falls back to RohrTyp.
        /// </summary>
        public BeschriftungsSymbol(BeschriftungsEntity oldBeschriftungsEntity, Point3d? fahnenAnfangsPunkt = null, Point3d? position = null) 
            : this(oldBeschriftungsEntity.CadDocument,
                position ?? oldBeschriftungsEntity.Position.Position,
                fahnenAnfangsPunkt ?? oldBeschriftungsEntity.FahnenAnfangsPunkt, 
                (IBeschriftbareEntity)oldBeschriftungsEntity.CadDocument.Entities.Get(oldBeschriftungsEntity.BeschrifteteEntityHandle),
                new BeschriftungsSetting(
                    oldBeschriftungsEntity.BeschriftungsText,
                    oldBeschriftungsEntity.Art, 
                    oldBeschriftungsEntity.KursivDarstellen,
                    oldBeschriftungsEntity.FettDarstellen,
                    (BeschriftungsTextzeileSetting)(oldBeschriftungsEntity.TitelFormat ?? BeschriftungsTextzeileSetting.RohrTyp),
                    oldBeschriftungsEntity.BeschriftungsTextOrientation,
                    false))

        {
            // Only when no leader start was passed is it recomputed, which has an effect only for
            // Abgang labels. Whether a leader is drawn is then decided again from the new point.
            if (!fahnenAnfangsPunkt.HasValue)
            {
                OptimiereFahnenAnfangspunkt(_Position);
                _MitFahne = ((_Position - _FahnenAnfangsPunkt).Length > 0.1);
            }
            // The chained constructor computed the orientation before the stored user rotation was
            // known, so the orientation is computed again here.
            Rotation = oldBeschriftungsEntity.Rotation;
            _TextOrientation = GetTextRotation();
        }

        private BeschriftungsSymbol(CadDocument cadDocument) : base(cadDocument)
        {
            _CadDocument = cadDocument;
        }


        public BeschriftungsSymbol(CadDocument cadDocument, Point3d position, Point3d fahnenAnfangsPunkt, IBeschriftbareEntity zuBeschriftendeEntity, BeschriftungsSetting vorlageSetting) : this(cadDocument)
        {
            _Position = position;
            _FahnenAnfangsPunkt = fahnenAnfangsPunkt;
            _BeschrifteteEntity = zuBeschriftendeEntity;
            _BeschriftungsSetting = vorlageSetting;
            _TextOrientation = GetTextRotation();

            _MitFahne = ((_Position - _FahnenAnfangsPunkt).Length > 0.1);

        }

        /// <summary>
        /// The leader is drawn in block-local coordinates, from the leader start relative to the
        /// block origin to the origin. For example, position (10,5) and start (7,5) give a line
        /// from (−3,0,0) to (0,0,0).
        /// </summary>
        private void AddFahneToCadBlock(CadBlock block)
        {
            var fahnenAnfangsPunktOffset = _FahnenAnfangsPunkt - _Position.GetAsVector();
            var line = new CadLine(fahnenAnfangsPunktOffset, new Point3d(0, 0, 0))
            {
                LineWeight = CadLineWeight.ByLayer
            };
            block.AddCadObject(line);
        }

        /// <summary>
        /// Copies IsOff, Visible and Color from the labelled entity's layer to the label's layer.
        /// It does nothing if either layer cannot be found.
        /// </summary>
        private void CopyLayerFromBeschrifteteEntity(CadDocument cadDocument)
        {
            var beschriftetesEntityLayer = cadDocument.GetLayer(_BeschrifteteEntity.LayerID);
            if (beschriftetesEntityLayer == null)
            {
                return;
            }

            var beschriftungsEntityLayer = cadDocument.GetLayer(CadBlockReference.LayerID);
            if (beschriftungsEntityLayer == null)
            {
                return;
            }

                beschriftungsEntityLayer.IsOff = beschriftetesEntityLayer.IsOff;
                beschriftungsEntityLayer.Visible = beschriftetesEntityLayer.Visible;
                beschriftungsEntityLayer.Color = beschriftetesEntityLayer.Color;
        }

        protected override CadGraphicObject CreateCadObject()
        {
            var block = new CadBlock(_Position);
            var format = GetFormat();
            TextParameter.GetTextParameter(out double textSize, out _, out _);

            // The width is the longest text length in the text direction times twice the text
            // size, plus one text size. For example, length 10 and size 2.5 give 52.5; Diagonal
            // halves this to 26.25.
            var width = format.GetMaxTextLength(_TextOrientation.TextDirecton) * textSize * 2 + textSize;
            if (_BeschriftungsSetting.TextStyle == TextStyle.Diagonal)
            {
                width = width / 2;
            }

            var rectangle = format.GetBorder(width, CurrentPos.Y, true, true);
            var leftOffset = 0.0;

            block.RectangleWithText(rectangle, format, leftOffset, _TextOrientation.TextDirecton);
            if (_MitFahne)
            {
                AddFahneToCadBlock(block);
            }
            else
            {
                // Without a leader, the start point is set equal to the position, so anything that
                // later reads it sees no leader.
                _FahnenAnfangsPunkt = _Position;
            }

            return block;
        }


        private CadFormat GetFormat()
        {
            // Each text line passes through the delegate of the entity's Beschriftung helper, or
            // the default helper, before being drawn.
            var method = _BeschrifteteEntity.GetBeschriftungsHelperOrDefault().GetBeschriftungsTextDelegate(_BeschriftungsSetting, _BeschrifteteEntity);
            // "\r\n" is listed first so that a CRLF pair splits once instead of leaving an empty
            // line between "\r" and "\n".
            var texte = _BeschriftungsSetting.BeschriftungsText.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);

            var textZeilen = new List<CadText>();

            // The lines are collected from last to first, so the list holds them in the reverse of
            // their order in the text.
            for (var i = texte.Length - 1; i >= 0; i--)
            {
                var ct = new CadText(method(texte[i])) { LayerID = LayerId, Bold = _BeschriftungsSetting.BoldOrDefault, Italic = _BeschriftungsSetting.ItalicOrDefault };
                textZeilen.Add(ct);
            }
            return new CadFormat(textZeilen);
        }

        /// <summary>
        /// Starts from the quarter band for the leader angle plus Rotation. Quer then flips the
        /// direction to its opposite, and IsTextOnFile finally forces a fixed direction per Art;
        /// that last step overrides both earlier ones.
        /// </summary>
        private TextOrientation GetTextRotation()
        {
            MessageLogger.WriteLog(LogMessageTypes.ExecutingInfo, string.Format("GetTextRotation: {0} {1} {2}", _Position.X, _Position.Y, _FahnenAnfangsPunkt.GetAngleTo(_Position)));
	        var textRotation = BeschriftungsEntity.GetResultingRotation(_FahnenAnfangsPunkt.GetAngleTo(_Position), Rotation);
	        MessageLogger.WriteLog(LogMessageTypes.ExecutingInfo, string.Format("GetTextRotation {0} b, {1} r, {2} i", textRotation.Rotation, textRotation.IsBack, textRotation.IsUpSideDown));

			if ((_BeschriftungsSetting.BeschriftungsTextOrientation & BeschriftungsTextzeilenOrientation.Quer) == BeschriftungsTextzeilenOrientation.Quer)
            {
                // The cases swap Angle0 with Angle180 and Angle90ccw with Angle270cw. Any other
                // direction, including the Angle90cw that GetResultingRotation can return, is left
                // unchanged.
                switch (textRotation.TextDirecton)
                {
                    case CadBlock.Rotation.Angle0:
                        textRotation.TextDirecton = CadBlock.Rotation.Angle180;
                        break;
                    case CadBlock.Rotation.Angle90ccw:
                        textRotation.TextDirecton = CadBlock.Rotation.Angle270cw;
                        break;
                    case CadBlock.Rotation.Angle180:
                        textRotation.TextDirecton = CadBlock.Rotation.Angle0;
                        break;
                    case CadBlock.Rotation.Angle270cw:
                        textRotation.TextDirecton = CadBlock.Rotation.Angle90ccw;
                        break;
                    default:
                        break;
                }
            }

            if (_BeschriftungsSetting.IsTextOnFile)
            {
                // Waagerecht is always drawn at Angle0, and both Senkrecht kinds at Angle90cw.
                // Other kinds keep the computed direction.
                switch (_BeschriftungsSetting.Art)
                {
                    case BeschriftungsArt.Waagerecht:
                        textRotation.TextDirecton = CadBlock.Rotation.Angle0;
                        break;
                    case BeschriftungsArt.Senkrecht:
                        textRotation.TextDirecton = CadBlock.Rotation.Angle90cw;
                        break;
                    case BeschriftungsArt.SenkrechtChiffre:
                        textRotation.TextDirecton = CadBlock.Rotation.Angle90cw;
                        break;
                    default:
                        break;
                }
            }

            MessageLogger.WriteLog(LogMessageTypes.ExecutingInfo, string.Format("GetTextRotation2 {0} r, {1} t, {2} r", _BeschriftungsSetting.IsTextOnFile, _BeschriftungsSetting.Art, _BeschriftungsSetting.BeschriftungsTextOrientation));
			MessageLogger.WriteLog(LogMessageTypes.ExecutingInfo, string.Format("GetTextRotation {0} b, {1} r, {2} i", textRotation.Rotation, textRotation.IsBack, textRotation.IsUpSideDown));

			return textRotation;
        }

        /// <summary>
        /// For Abgang labels, places the leader start 3 units from the given end point, at a right
        /// angle to the pipe run. For example, with primary point (0,0) and end (0,10), the vector
        /// is perpendicular to X, so the start becomes (−3,10). A horizontal run moves the start 3
        /// units in −Y instead.
        /// </summary>
        private void OptimiereFahnenAnfangspunkt(Point3d fahnenEndPunkt)
        {
            if (_BeschriftungsSetting.Art != BeschriftungsArt.Abgang)
                return;
            // The primary point is taken from the entity's position, then from the bounding box
            // primary point, then from the position of the entity found under that value,
            // whichever is present first.
            var v1 = _BeschrifteteEntity.Position.Position as Point3d?;
            var v2 = _BeschrifteteEntity.CadDocument.Entities.Get(_BeschrifteteEntity.BoundingBox.PrimaryPointInXYPlane) as CadEntity;
            var primaryPoint = v1 ??
                (_BeschrifteteEntity.BoundingBox.PrimaryPointInXYPlane as Point3d?) ?? 
                (v2?.Position.Position);
            if (!primaryPoint.HasValue)
                return;

            var vektorAbgang = fahnenEndPunkt - primaryPoint.Value;

            // A tolerance of 1e-6 radians decides whether the run counts as perpendicular to an
            // axis. Both checks run, so when both match, the Y adjustment wins.
            if (Math.Abs(vektorAbgang.GetAngleTo(Vector3d.XAxis) - Math.PI / 2) < 1e-6 ||
                Math.Abs(vektorAbgang.GetAngleTo(-Vector3d.XAxis) - Math.PI / 2) < 1e-6)
            {
                _FahnenAnfangsPunkt = fahnenEndPunkt.Add(new Vector3d(-1, 0, 0) * 3);
            }
            if (Math.Abs(vektorAbgang.GetAngleTo(Vector3d.YAxis) - Math.PI / 2) < 1e-6 ||
                Math.Abs(vektorAbgang.GetAngleTo(-Vector3d.YAxis) - Math.PI / 2) < 1e-6)
            {
                _FahnenAnfangsPunkt = fahnenEndPunkt.Add(new Vector3d(0, -1, 0) * 3);
            }
        }
    }
}
