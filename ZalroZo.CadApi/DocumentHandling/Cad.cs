using ZalroZo.Engine.ResolvedDialogs.MessageBox;

namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Die CAD-Anwendung für Meldungen an den Benutzer.
    /// </summary>
    public static class Cad
    {
        /// <summary>
        /// Zeigt Meldungen über den Meldungsdienst der Anwendung; ohne ihn wird keine gezeigt.
        /// </summary>
        public static class MessageBox
        {
            public static void Show(string text)
            {
                IMessageBox messageBox = ApplicationCore.Current == null ? null : ApplicationCore.Current.ApplicationController.FirstOrDefault<IMessageBox>();
                if (messageBox != null)
                {
                    messageBox.Show(text);
                }
            }
        }
    }
}
