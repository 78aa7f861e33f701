/*
 * Registers a parameterless command named ShowBrowser whose non-interactive run calls Show on the
 * injected browser; WebBrowserView runs it after navigating.
 */
namespace ZalroZo.WebBrowser.Commands
{
    using Talrovel.Services.UserInterface.WebBrowser;
    using ZalroZo.Engine.CommandModel;
    using Unity;
    using System;

    [CommandRegistration("ShowBrowser", new Type[0])]
    public class ShowWebBrowserCommand : BrowserCommand
    {
        public ShowWebBrowserCommand(IWebBrowser browser) : base(browser)
        {
        }

        public override void ExecuteNonInteractive()
        {
            this.Browser.Show();
        }
    }
}
