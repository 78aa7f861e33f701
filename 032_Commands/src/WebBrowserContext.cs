namespace ZalroZo.WebBrowser
{
    using Talrovel.Services.UserInterface.WebBrowser;
    using ZalroZo.Engine.Resources;
    using Microsoft.Practices.Unity;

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
                return Current.Kernel.Resolve<IWebBrowser>();
            }
        }
    }
}
