/*
 * Serves as the shared base for the browser commands, holding the IWebBrowser passed to the
 * constructor so each subclass can call it through Browser.
 */
namespace ZalroZo.WebBrowser.Commands
{
    using Talrovel.Services.UserInterface.WebBrowser;
    using ZalroZo.Engine.CommandModel;

    public abstract class BrowserCommand : StudioCommand
    {
        private IWebBrowser _Browser;

        protected BrowserCommand(IWebBrowser browser)
        {
            this.Browser = browser;
        }

        protected IWebBrowser Browser
        {
            get
            {
                return this._Browser;
            }
            set
            {
                this._Browser = value;
            }
        }
    }
}
