using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.GewerkModel;

namespace ZalroZo.Haustechnik.Services.DrawingValidation
{
  /// <summary>
  /// Die Art einer Meldung der Zeichnungsprüfung.
  /// </summary>
  public enum MessageTypeEnum {
    Info,
    Warning,
    Error,
  }

  /// <summary>
  /// Eine Meldung der Zeichnungsprüfung: ihr Text, ihre Art, die Objekte, die sie betrifft, und die Punkte der Zeichnung,
  /// an denen der Fehler liegt.
  /// </summary>
  public class DrawingValidationErrorMessage {
    public DrawingValidationErrorMessage(string text, MessageTypeEnum messageType, IEnumerable<CadEntity> entities, params Point3d[] positions) {
      Text = text;
      MessageType = messageType;
      Entities = entities.ToList();
      Positions = positions;
      DrawingPosition = positions.FirstOrDefault();
    }

    public DrawingValidationErrorMessage(string text, MessageTypeEnum messageType, CadEntity entity, params Point3d[] positions)
      : this(text, messageType, new[] { entity }, positions) {
    }

    public DrawingValidationErrorMessage(string text, MessageTypeEnum messageType, CadEntity entity, params object[] graphicObjects)
      : this(text, messageType, new[] { entity }) {
      GraphicObjects = graphicObjects;
    }

    public string Text { get; private set; }

    public MessageTypeEnum MessageType { get; private set; }

    public IList<CadEntity> Entities { get; private set; }

    public Point3d[] Positions { get; private set; }

    /// <summary>
    /// Die Grafikobjekte, an denen der Fehler liegt.
    /// </summary>
    public object[] GraphicObjects { get; private set; }

    /// <summary>
    /// Der Punkt, auf den die Meldung in der Zeichnung zeigt.
    /// </summary>
    public Point3d DrawingPosition { get; set; }

    public string ToolTip { get; set; }

    /// <summary>
    /// Das Gewerk, in dem der Fehler gefunden wurde.
    /// </summary>
    public GewerkId GewerkId { get; set; }

    public override string ToString() {
      return Text;
    }
  }
}
