namespace ZalroZo.Haustechnik.Rohrnetz.Services.BauteilAnbindung
{
    public partial class MitHygienesystemAnbindenStrategie
    {
        /// <summary>
        /// This constructor leaves the distance for looping through at 0.
        /// </summary>
        public MitHygienesystemAnbindenStrategie()
        {
        }

        /// <summary>
        /// Eine Strategie mit ihrem Anzeigenamen und dem Abstand, um den beim Durchschleifen verschoben wird.
        /// </summary>
        public MitHygienesystemAnbindenStrategie(string localizedName, double mindestAbstandFürDurchschleifen)
            : base(localizedName)
        {
            _mindestAbstandFürDurchschleifen = mindestAbstandFürDurchschleifen;
        }
    }
}
