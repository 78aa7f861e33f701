using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Teigha.Geometry;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Engine.Services.MessageLogger;
using Unity;
using Talrovel.Services.Persistence;

namespace ZalroZo.Haustechnik.Services.DrawingValidation
{
  /// <summary>
  /// Base class for one drawing check. Its options are stored per rule under the full type name.
  /// </summary>
  public abstract class DrawingValidationRule : INotifyPropertyChanged
  {
    /// <summary>
    /// An empty gewerkIds list means the rule applies to every Gewerk, both here in IsOnRightLayer
    /// and in DrawingValidator.
    /// </summary>
    protected DrawingValidationRule(string localizedName, string description, params GewerkId[] gewerkIds) {
      LocalizedName = localizedName;
      Description = description;
      GewerkIds = gewerkIds;
    }

    public abstract void ValidateEntities(IEnumerable<CadEntity> zuPrüfendeEntities, GewerkViewModel zuPrüfendesGewerk);

    #region Properties

    private ValidationRuleOption _Options;
    public ValidationRuleOption Options {
      get { return _Options; }
      set { _Options = value; }
    }

    [Dependency]
    public IUserRepository UserRepository { get; set; }

    [Dependency]
    public IMessageLoggerService MessageLogger { get; set; }

    public string Description { get; private set; }

    public IEnumerable<GewerkId> GewerkIds { get; private set; }

    public string LocalizedName { get; set; }

    #endregion

    #region Methods

    #region Methods for options

    /// <summary>
    /// Setzt die Optionen der Regel auf ihre Vorgabe: die Regel ist aktiv.
    /// </summary>
    public virtual void RestoreToDefaultOptions() {
      Options = new ValidationRuleOption { IsEnabled = true };
    }


    /// <summary>
    /// Lädt die gespeicherten Optionen der Regel (unter ihrem Typnamen); ohne gespeicherte gilt die Vorgabe.
    /// </summary>
    public virtual void LoadOptions() {
      // The key is the full type name, so renaming or moving a rule class loses its stored
      // options.
      Options = UserRepository.GetObject<ValidationRuleOption>(GetType().FullName, false);
      // If nothing is stored, the defaults apply and the rule is enabled.
      if (Options == null) {
        RestoreToDefaultOptions();
      }
    }

    #endregion

    #endregion

    #region INotifyPropertyChanged Member

    public event PropertyChangedEventHandler PropertyChanged;

    public void OnPropertyChanged(string propertyName) {
      if ( this.PropertyChanged != null ) {
        this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    /// <summary>
    /// Speichert die Optionen der Regel unter ihrem Typnamen.
    /// </summary>
    public void SaveOptions() {
      UserRepository.SetObject(Options, GetType().FullName);
      UserRepository.SaveRepository();
    }

    #endregion

    #region Members of the drawing checks of the plug-ins (Rohrnetz, Norm-Erkenner)

    /// <summary>
    /// Eine Regel ohne Namen und Beschreibung (sie gilt in allen Gewerken).
    /// </summary>
    protected DrawingValidationRule()
      : this(null, null) {
      // this(null, null) passes an empty gewerkIds array, so the rule runs in every Gewerk. The
      // type name stands in for a display name.
      LocalizedName = GetType().Name;
    }

    /// <summary>
    /// Die Meldungen, die die Regel bei ihrer Prüfung erzeugt.
    /// </summary>
    protected readonly List<DrawingValidationErrorMessage> validationMessages = new List<DrawingValidationErrorMessage>();

    /// <summary>
    /// Die Meldungen der letzten Prüfung.
    /// </summary>
    public IEnumerable<DrawingValidationErrorMessage> ValidationMessages {
      get { return validationMessages; }
    }

    /// <summary>
    /// Eine Fehlermeldung zum Objekt mit der Id.
    /// </summary>
    protected DrawingValidationErrorMessage CreateMessage(string entityId, string text) {
      // No entities are attached. The entity id is carried only in ToolTip.
      return new DrawingValidationErrorMessage(text, MessageTypeEnum.Error, Enumerable.Empty<CadEntity>()) { ToolTip = entityId };
    }

    /// <summary>
    /// Die Grafikobjekte eines Rohrs: das Grafikobjekt, das es darstellt.
    /// </summary>
    protected IEnumerable<CadGraphicObject> GetGeometriesOfRohrsegment(CadEntity rohrsegment) {
      return GetGeometriesOfRohrnetzEntity(rohrsegment);
    }

    /// <summary>
    /// Die Grafikobjekte eines Objekts des Rohrnetzes: das Grafikobjekt, das es darstellt (bei einem Symbol die
    /// Grafikobjekte seines Blocks an der Stelle der Referenz).
    /// </summary>
    protected IEnumerable<CadGraphicObject> GetGeometriesOfRohrnetzEntity(CadEntity entity) {
      CadGraphicObject graphicObject = entity.UnderlyingCadObject;
      if (graphicObject == null) {
        return Enumerable.Empty<CadGraphicObject>();
      }
      var blockReference = graphicObject as CadBlockReference;
      // ToList explodes the block once, so later enumerations do not explode it again.
      return blockReference == null ? new[] { graphicObject } : blockReference.ExplodeToOwnerSpace().ToList();
    }

    /// <summary>
    /// Die Punkte, an denen sich Objekte überlagern können: die Enden einer Linie, sonst die Mitte der Ausdehnung.
    /// </summary>
    protected IEnumerable<Point3d> GetKeypointsFromGeometry(CadGraphicObject graphicObject) {
      var line = graphicObject as CadLine;
      return line != null ? new[] { line.StartPoint, line.EndPoint } : new[] { graphicObject.GetBoundingBox().Center };
    }

    /// <summary>
    /// Gibt an, ob das Objekt auf einem Layer der Gewerke der Regel liegt (ohne Gewerke: auf jedem Layer).
    /// </summary>
    protected bool IsOnRightLayer(CadEntity entity) {
      // A null or empty Gewerk list accepts every layer.
      return GewerkIds == null || !GewerkIds.Any() || GewerkIds.Any(gewerk => LogicalLayers.Instance.IsLayerFromGewerk(entity.LayerID, gewerk));
    }

    /// <summary>
    /// Lässt die Grafikobjekte durch, die keine Beschriftung eines Queranschlags oder einer Nennweite (DN) sind:
    /// Texte und Attribute.
    /// </summary>
    protected bool QueranschlagUndDnLayerFilter(CadGraphicObject graphicObject) {
      return !(graphicObject is CadAttribute || graphicObject is CadText);
    }

    /// <summary>
    /// Die Punkte, in denen die Linie eine der anderen Linien schneidet oder berührt (in der XY-Ebene).
    /// </summary>
    protected IEnumerable<Point3d> FindIntersections(CadLine line, IEnumerable<CadLine> otherLines) {
      // The line is excluded by reference. A point can appear more than once if several lines
      // cross at it.
      return otherLines.Where(other => other != line)
        .Select(other => Intersect(line, other))
        .Where(point => point.HasValue)
        .Select(point => point.Value)
        .ToList();
    }

    /// <summary>
    /// Die Schnittpunkte eines Rohrs, an denen es andere Linien kreuzt: ohne die Punkte, an denen Linien nur aneinander
    /// stoßen (ein Ende liegt im Punkt) oder aufeinander liegen.
    /// </summary>
    protected IEnumerable<Point3d> GetIntesectionPointsWithoutOverlappingLines(IEnumerable<Point3d> intersectionPoints, IEnumerable<CadLine> allLines) {
      // A point is dropped if it lies on the start or end of any line, using IsEqualTo's default
      // tolerance. Distinct then removes only exactly equal points.
      return intersectionPoints
        .Where(point => !allLines.Any(line => line.StartPoint.IsEqualTo(point) || line.EndPoint.IsEqualTo(point)))
        .Distinct()
        .ToList();
    }

    /// <summary>
    /// Intersects two segments in the XY plane, with t and u as positions along each segment from 0
    /// to 1. For example, (0,0)-(2,0) and (1,-1)-(1,1) give denominator 4, t = u = 0.5, and the
    /// point (1,0).
    /// </summary>
    private static Point3d? Intersect(CadLine line, CadLine other) {
      double dx = line.EndPoint.X - line.StartPoint.X, dy = line.EndPoint.Y - line.StartPoint.Y;
      double ex = other.EndPoint.X - other.StartPoint.X, ey = other.EndPoint.Y - other.StartPoint.Y;
      double denominator = dx * ey - dy * ex;
      // Parallel or collinear segments give no point, including segments that lie on top of each
      // other.
      if (Math.Abs(denominator) < 1e-12) {
        return null;
      }
      double t = ((other.StartPoint.X - line.StartPoint.X) * ey - (other.StartPoint.Y - line.StartPoint.Y) * ex) / denominator;
      double u = ((other.StartPoint.X - line.StartPoint.X) * dy - (other.StartPoint.Y - line.StartPoint.Y) * dx) / denominator;
      const double tolerance = 1e-9;
      // The tolerance lets touching at an end count as a hit.
      if (t < -tolerance || t > 1 + tolerance || u < -tolerance || u > 1 + tolerance) {
        return null;
      }
      // Z is interpolated along the first line. The other line's Z is ignored.
      return line.StartPoint + (line.EndPoint - line.StartPoint) * t;
    }

    #endregion
  }
}
