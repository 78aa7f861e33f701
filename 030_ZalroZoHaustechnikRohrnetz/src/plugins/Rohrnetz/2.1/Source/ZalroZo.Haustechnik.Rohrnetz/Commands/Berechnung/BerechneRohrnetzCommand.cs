namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung
{
    public class BerechneRohrnetzCommand : RohrnetzCommand
    {
        public override void ExecuteNonInteractive()
        {
        }
    }
}
