/*
 * Exposes the cursor prompts of the pipe network drawing commands as static string properties,
 * each read by its own key through the resource manager of Messages.
 */
namespace ZalroZo.Haustechnik.Rohrnetz.Properties
{
    /// <summary>
    /// Die Cursor-Texte der Rohrnetz-Zeichenbefehle (Properties/Messages.resx).
    /// </summary>
    internal static class CadResources
    {
        public static string RohrnetzCad_GetTargetBox_CursorMessage
        {
            // GetString uses the current UI culture and returns null when the key is absent, so
            // the key must match the resource name exactly.
            get { return Messages.ResourceManager.GetString("RohrnetzCad_GetTargetBox_CursorMessage"); }
        }

        public static string RohrnetzCad_GetNextInsertPoint_CursorMessage
        {
            get { return Messages.ResourceManager.GetString("RohrnetzCad_GetNextInsertPoint_CursorMessage"); }
        }
    }
}
