/*
 * Lets the user pick a drawing type from the names of the Gewerk enum in a list dialog and stores
 * it as the Gewerk of the settings saved with the CAD document. GetUserInput fills _Zeichnungstyp,
 * and ExecuteNonInteractive parses that same string, so the input step has to run first.
 */
using System;
using System.Windows;
using VectorDraw.Geometry;
using System.Windows.Controls.Primitives;
using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel.Commands;
using ZalroZo.Haustechnik.LayerModel;

namespace ZalroZo.Haustechnik.Commands
{
  [CommandRegistration("ChangeDrawingType")]
  internal class ChangeDrawingTypeCommand : HaustechnikCommand
  {
    private string _Zeichnungstyp;

    /// <summary>
    /// Speichert den gewählten Zeichnungstyp (das Gewerk der Zeichnung) in den Einstellungen der Zeichnung.
    /// </summary>
    public override void ExecuteNonInteractive()
    {
      DrawingSettings settings = DrawingSettings.Load(CadDocument);
      // Enum.Parse succeeds here because the string came from Enum.GetNames of the same enum, so
      // it is always a valid member name; any other text would make Enum.Parse throw.
      settings.Gewerk = (Gewerk)Enum.Parse(typeof(Gewerk), _Zeichnungstyp);
      settings.Save(CadDocument);
    }

    /// <summary>
    /// Lässt den Benutzer den Zeichnungstyp wählen.
    /// </summary>
    public override void GetUserInput(ref bool Cancel)
    {
      _Zeichnungstyp = ComponentInterface.Instance.Resolve<IListBoxSelection>().SelectSingle(Enum.GetNames(typeof(Gewerk)), "Der Typ der Zeichnung", "Zeichnungstyp ändern");
      // A null selection from the list dialog cancels the command, and no drawing type is stored.
      Cancel = _Zeichnungstyp == null;
    }
  }
}
