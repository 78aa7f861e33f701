/*
 * Declares a simple browser with a current URL, navigation by address, back, forward and home,
 * refresh, and showing it.
 */
namespace Talrovel.Services.UserInterface.WebBrowser
{
    /// <summary>
    /// Interface für einen einfachen WebBrowser.
    /// </summary>
    public interface IWebBrowser
    {
        string URL { get; set; }

        void NavigateAndShowBrowser(string url);

        void Navigate(string url);

        void NavigateBack();

        void Show();

        void NavigateForward();

        void NavigateHome();

        void Refresh();
    }
}
