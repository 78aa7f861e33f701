/*
 * Implements the browser interface as a document view hosting the _browser control that the
 * registered commands drive. Navigate, NavigateAndShowBrowser and Refresh each check for an
 * Internet connection first and otherwise only write a status message. Starting a load switches
 * the status bar to indeterminate progress, and _browser_LoadCompleted switches it back, so the
 * two must stay paired.
 */
namespace ZalroZo.WebBrowser
{
    using Talrovel.Services.UserInterface;
    using Talrovel.Services.UserInterface.WebBrowser;
    using ZalroZo.Engine.CommandModel;
    using ZalroZo.Engine.Infos;
    using ZalroZo.UI.WPF;
    using ZalroZo.UI.WPF.Views;
    using ZalroZo.WebBrowser.Commands;
    using ZalroZo.WebBrowser.Configuration;
    using Unity;
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Navigation;

    [ToolbarContext("WEB Browser")]
    public partial class WebBrowserView : DocumentView, IWebBrowser
    {
        private readonly IApplicationInfo _ApplicationInfo;
        private readonly IStatusBar _Statusbar;
        private string _url;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebBrowserView(IStatusBar statusbar, IApplicationInfo applicationInfo)
        {
            // InitializeComponent must run first so that _browser exists before any navigation
            // method touches it.
            this.InitializeComponent();
            this._Statusbar = statusbar;
            this._ApplicationInfo = applicationInfo;
        }

        public string URL
        {
            get
            {
                return this._url;
            }
            set
            {
                this._url = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _browser_LoadCompleted(object sender, NavigationEventArgs e)
        {
            this._Statusbar.IsIndeterminate = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _internalNavigate(string url)
        {
            // This is set before Source changes so the busy indicator stays on until
            // _browser_LoadCompleted clears it.
            this._Statusbar.IsIndeterminate = true;
            this._Statusbar.StatusText = string.Format(StringResources.Default.Navigate_to_in, (object) url);
            // new Uri throws UriFormatException for a relative or malformed string; assigning
            // Source starts the load.
            this._browser.Source = new Uri(url);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsConnectedToInternet()
        {
            int description;
            // A true return means wininet reports a connection; the flags written to description
            // are ignored.
            return NativeMethods.InternetGetConnectedState(out description, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NavigateToHome()
        {
            // Uses the configured start URL and falls back to the application's product update URL
            // when no section is returned; the view is shown in both cases.
            BrowserConfiguration browserConfiguration = BrowserConfiguration.Default;
            if (browserConfiguration == null)
                this.NavigateAndShowBrowser(this._ApplicationInfo.ProductUpdateURL);
            else
                this.NavigateAndShowBrowser(browserConfiguration.StartURL);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NavigateBack()
        {
            // Checking CanGoBack first avoids calling GoBack with no back history; in that case
            // the user only gets a status message.
            if (this._browser.CanGoBack)
                this._browser.GoBack();
            else
                this._Statusbar.StatusText = StringResources.Default.Navigate_back_not_possible;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NavigateForward()
        {
            if (this._browser.CanGoForward)
                this._browser.GoForward();
            else
                this._Statusbar.StatusText = StringResources.Default.Navigate_forward_not_possible;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NavigateHome()
        {
            // Delegates to NavigateToHome, so going home also runs the connection check and shows
            // the view.
            this.NavigateToHome();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Navigate(string url)
        {
            if (WebBrowserView.IsConnectedToInternet())
                this._internalNavigate(url);
            else
                this._Statusbar.StatusText = StringResources.Default.No_connection2Internet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NavigateAndShowBrowser(string url)
        {
            if (WebBrowserView.IsConnectedToInternet())
            {
                this._internalNavigate(url);
                // When no application core exists, the page still loads but ShowWebBrowserCommand
                // is not run; otherwise the command manager runs it, and the command calls Show on
                // its browser.
                if (ApplicationCore.Current != null)
                    ApplicationCore.Current.CommandManager.ExecuteCommand(typeof (ShowWebBrowserCommand));
            }
            else
                this._Statusbar.StatusText = StringResources.Default.No_connection2Internet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Refresh()
        {
            // Refresh(true) asks the control to reload without using cached content.
            if (WebBrowserView.IsConnectedToInternet())
                this._browser.Refresh(true);
            else
                this._Statusbar.StatusText = StringResources.Default.No_connection2Internet;
        }
    }
}
