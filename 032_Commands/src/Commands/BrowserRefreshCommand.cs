/*
 * Registers a parameterless command named RefreshBrowser whose non-interactive run tells the
 * injected browser to reload its current page.
 */
namespace ZalroZo.WebBrowser.Commands
{
    using Talrovel.Services.UserInterface.WebBrowser;
    using ZalroZo.Engine.CommandModel;
    using Unity;
    using System;

    [CommandRegistration("RefreshBrowser", new Type[0])]
    public class BrowserRefreshCommand : BrowserCommand
    {
        public BrowserRefreshCommand(IWebBrowser browser) : base(browser)
        {
        }

        public override void ExecuteNonInteractive()
        {
            base.Browser.Refresh();
        }
    }
}
