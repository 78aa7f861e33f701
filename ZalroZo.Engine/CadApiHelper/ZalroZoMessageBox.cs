/*
 * Shows a message through the message box service registered in the running application core,
 * converting WPF's button, image and result enums to and from the studio's own enums. Show looks
 * the service up, passes the converted arguments on, and translates the answer back; ToStudioImage
 * handles the icon.
 */
using System.Windows;
using ZalroZo.Engine.ResolvedDialogs.MessageBox;

namespace ZalroZo.Engine.CadApiHelper
{
    /// <summary>
    /// Zeigt Meldungen über den Meldungsdienst der Anwendung (<see cref="IMessageBox"/>); ohne ihn bleibt die Meldung
    /// unbeantwortet (<see cref="MessageBoxResult.None"/>).
    /// </summary>
    public static class ZalroZoMessageBox
    {
        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            // A missing core and an unregistered service both give null here, because
            // FirstOrDefault returns the default value when nothing is registered.
            IMessageBox messageBox = ApplicationCore.Current == null ? null : ApplicationCore.Current.ApplicationController.FirstOrDefault<IMessageBox>();
            if (messageBox == null)
            {
                return MessageBoxResult.None;
            }
            // The button is converted by its numeric value, so the studio value passed on has the
            // same number as the WPF one, e.g. 4 for YesNo.
            StudioMessageBoxResult result = messageBox.Show(text, caption, (StudioMessageBoxButton)(int)button, ToStudioImage(image));
            switch (result)
            {
                case StudioMessageBoxResult.OK:
                    return MessageBoxResult.OK;
                case StudioMessageBoxResult.Cancel:
                    return MessageBoxResult.Cancel;
                case StudioMessageBoxResult.Yes:
                    return MessageBoxResult.Yes;
                case StudioMessageBoxResult.No:
                    return MessageBoxResult.No;
                // Any other studio result becomes None, the same answer as when no service exists.
                default:
                    return MessageBoxResult.None;
            }
        }

        private static StudioMessageBoxImage ToStudioImage(MessageBoxImage image)
        {
            switch (image)
            {
                case MessageBoxImage.Error:
                    return StudioMessageBoxImage.Error;
                case MessageBoxImage.Question:
                    return StudioMessageBoxImage.Question;
                case MessageBoxImage.Warning:
                    return StudioMessageBoxImage.Warning;
                case MessageBoxImage.Information:
                    return StudioMessageBoxImage.Information;
                // In WPF, Stop and Hand share Error's value 16, so they take the Error case above;
                // only None or unnamed values fall through to here.
                default:
                    return StudioMessageBoxImage.None;
            }
        }
    }
}
