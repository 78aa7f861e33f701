using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
    /// <summary>
    /// Die Befehle der Oberfläche des Rohrnetzes, die die Objekte selbst auslösen.
    /// </summary>
    public static class UiCommand
    {
        /// <summary>
        /// Fordert das Trennen der Leitung an: der Befehl "TrennenLeitung" wird der Zeichnung der Leitung gesendet.
        /// </summary>
        public static void TrennenLeitung(CadLine leitung)
        {
            if (leitung != null && leitung.CadDocument != null)
            {
                leitung.CadDocument.SendCommand("TrennenLeitung " + leitung.Handle);
            }
        }
    }
}
