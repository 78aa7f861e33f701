using ZalroZo.Engine.CommandModel;
using ZalroZo.Haustechnik.GebaeudeModel;
using ZalroZo.Haustechnik.ViewModels;

namespace ZalroZo.Haustechnik.Commands
{
  [CommandRegistration("EditBuildingData")]
  internal class EditiereGebaudeDatenCommand : HaustechnikCommand
  {
    /// <summary>
    /// Zeigt den Gebäudeeditor mit den Etagen der Zeichnung über den Dialogdienst des Studios.
    /// </summary>
    public override void ExecuteNonInteractive()
    {
      // The editor and its level service share one Gebaeude read from the active document.
      var gebaeude = new Gebaeude(Context.CurrentDocument);
      new GebäudeEditorViewModel(new EtagenViewModelService(gebaeude)) { Gebaeude = gebaeude }.ShowDialog();
    }
  }
}
