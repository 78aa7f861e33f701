/*
 * Places a reference point entity at a point that the user picks in the active drawing,
 * registering it with the document's entity manager.
 */
using VectorDraw.Geometry;
using ZalroZo.CadApi;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Haustechnik.GebaeudeModel;
using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.ServiceLocator;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Entities.Building;

namespace ZalroZo.Haustechnik.Commands
{
  [CommandRegistration("CreateReferencePoint")]
  internal class ErstelleReferenzPunktCommand : HaustechnikCommand
  {
    /// <summary>
    /// Setzt einen Referenzpunkt an den Punkt, den der Benutzer in der Zeichnung wählt.
    /// </summary>
    public override void ExecuteNonInteractive()
    {
      Teigha.Geometry.Point3d? punkt = Context.CurrentDocument.Editor.GetPoint("Referenzpunkt wählen");
      // A declined pick returns before any entity is created or added.
      if (!punkt.HasValue)
        return;
      var referenzPunkt = new ReferencePointEntity();
      // The position is set after AddEntity, on the underlying block reference of the entity that
      // was just added.
      ServiceLocatorEngine.Instance.GetService<CadEntityManager>(Context.CurrentDocument).AddEntity(referenzPunkt);
      ((CadBlockReference)referenzPunkt.UnderlyingCadObject).Position = punkt.Value;
    }
  }
}
