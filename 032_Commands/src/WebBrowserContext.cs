/*
 * Gives lazily created single-instance access to the browser service. Its WebBrowser property
 * resolves IWebBrowser from the application container on each call rather than caching it.
 */
namespace ZalroZo.WebBrowser
{
    using Talrovel.Services.UserInterface.WebBrowser;
    using Unity;

    public class WebBrowserContext
    {
        private static WebBrowserContext _instance;

        public static WebBrowserContext Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new WebBrowserContext();
                }
                return _instance;
            }
        }

        public IWebBrowser WebBrowser
        {
            get
            {
                return ApplicationCore.Current.Container.Resolve<IWebBrowser>();
            }
        }
    }
}
