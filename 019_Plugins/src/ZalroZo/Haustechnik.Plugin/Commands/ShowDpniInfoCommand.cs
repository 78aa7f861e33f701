using ZalroZo.Engine.CommandModel;

namespace ZalroZo.Haustechnik.Commands
{
  [CommandRegistration("ShowDpniInfo")]
  internal class ShowDpniInfoCommand : HaustechnikCommand
  {
    /// <summary>
    /// Schreibt die Teilstrecke der Rohrnetzberechnung (DPNI) des gewählten Objekts in die Meldungen des Befehls.
    /// </summary>
    public override void ExecuteNonInteractive()
    {
      // Entity has to be set before CheckCurrentEntity receives this command, and nothing is
      // written when the check fails.
      Entity = QueryForEntity("Objekt wählen");
      int sectionId;
      if (HaustechnikProvider.CheckCurrentEntity(this, out sectionId))
        Context.WriteMessage("Teilstrecke: {0}", sectionId);
    }
  }
}
