using System.Collections.Generic;
using System.Linq;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.GewerkModel;

namespace ZalroZo.Haustechnik.Services.DrawingValidation
{
  /// <summary>
  /// Eine Prüfung der Objekte eines Gewerks.
  /// </summary>
  public interface IDrawingValidationRule {
    void ValidateEntities(IEnumerable<CadEntity> zuPrüfendeEntities, GewerkViewModel zuPrüfendesGewerk);
  }

  /// <summary>
  /// Prüft die Objekte eines Gewerks in seiner Zeichnung mit den Regeln, die ihm hinzugefügt werden.
  /// </summary>
  public class DrawingValidationHandler {
    private readonly DrawingValidator _drawingValidator;
    private readonly GewerkViewModel _gewerk;
    private readonly List<IDrawingValidationRule> _rules = new List<IDrawingValidationRule>();

    public DrawingValidationHandler(DrawingValidator drawingValidator, GewerkViewModel gewerk) {
      _drawingValidator = drawingValidator;
      _gewerk = gewerk;
    }

    public void AddDrawingValidationRule(IDrawingValidationRule rule) {
      _rules.Add(rule);
    }

    /// <summary>
    /// Prüft die Objekte des Gewerks in seiner Zeichnung mit den hinzugefügten Regeln.
    /// </summary>
    public void Validate() {
      List<CadEntity> entities = _gewerk.GetAllEntitiesFromGewerk(_gewerk.CadDocument).ToList();
      foreach (IDrawingValidationRule rule in _rules) {
        rule.ValidateEntities(entities, _gewerk);
      }
    }
  }
}
