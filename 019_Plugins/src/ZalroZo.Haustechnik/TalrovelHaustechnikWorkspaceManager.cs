using ZalroZo.CadApi.Commands;
using ZalroZo.CadApi.DocumentHandling;

namespace ZalroZo.Haustechnik
{
    /// <summary>
    /// Der Arbeitsbereich der Haustechnik: die Zeichnung, an der gearbeitet wird (die aktive Zeichnung des Studios,
    /// <c>null</c>, wenn keine offen ist).
    /// </summary>
    public class TalrovelHaustechnikWorkspaceManager
    {
        public CadDocument Zeichnung
        {
            get { return new CadCommandContext().CurrentDocument; }
        }
    }
}
