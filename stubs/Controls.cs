// Stand-in for the host's browser control (a WebView2 with a DevTools driver, URL filters and
// navigation helpers), its grid control that shows a list and refreshes when told it changed,
// and its WebView2Helper.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using WebView2.DevTools.Dom;
using HtmlElement = WebView2.DevTools.Dom.HtmlElement;

namespace Obsalin.Controls
{
    public class BrowserConfig
    {
        public int DefaultTimeout { get; set; } = 2000;
    }

    public class WebView2Browser : UserControl
    {
        private readonly string startUrl;
        private readonly List<string> filterUrls = new List<string>();

        public Microsoft.Web.WebView2.WinForms.WebView2 WebView { get; } = new Microsoft.Web.WebView2.WinForms.WebView2 { Dock = DockStyle.Fill };
        public BrowserConfig Cfg { get; } = new BrowserConfig();
        public WebView2DevToolsContext Driver { get; private set; }

        /// <summary>Raised once the browser is ready, before it opens its start page.</summary>
        public new event EventHandler OnLoad;
        /// <summary>Raised when InitDriver has made the driver.</summary>
        public event EventHandler OnDriverReady;

        public WebView2Browser(string startUrl)
        {
            this.startUrl = startUrl;
            Controls.Add(WebView);
        }

        public async Task InitBrowser()
        {
            await WebView.EnsureCoreWebView2Async();
            foreach (var url in filterUrls) WebView.CoreWebView2.AddWebResourceRequestedFilter(url, CoreWebView2WebResourceContext.All);
            WebView2Helper.WebView = WebView;
            OnLoad?.Invoke(this, EventArgs.Empty);
            await NavigateAndWaitAsync(startUrl, Cfg.DefaultTimeout * 5);
        }

        public async Task InitDriver()
        {
            Driver = await WebView.CoreWebView2.CreateDevToolsContextAsync();
            OnDriverReady?.Invoke(this, EventArgs.Empty);
        }

        public void InitFilterUrl(string[] urls, CoreWebView2WebResourceContext context)
        {
            filterUrls.AddRange(urls);
            foreach (var url in urls) WebView.CoreWebView2?.AddWebResourceRequestedFilter(url, context);
        }

        /// <summary>Opens the URL and waits until it has loaded, failed or the timeout has passed.</summary>
        public async Task NavigateAndWaitAsync(string url, int timeout)
        {
            var loaded = new TaskCompletionSource<bool>();
            EventHandler<CoreWebView2NavigationCompletedEventArgs> done = (s, e) => loaded.TrySetResult(e.IsSuccess);
            WebView.NavigationCompleted += done;
            WebView.CoreWebView2.Navigate(url);
            await Task.WhenAny(loaded.Task, Task.Delay(timeout));
            WebView.NavigationCompleted -= done;
        }

        public Task NavigateToAsync(string url) => NavigateAndWaitAsync(url, Cfg.DefaultTimeout * 5);

        public void DisposeBrowser()
        {
            Parent?.Controls.Remove(this);
            Dispose();
        }
    }

    /// <summary>A grid over a list; it shows the list again when AdaPerubahan (has changes) is set.</summary>
    public class GridView<T> : DataGridView
    {
        private readonly Timer refresh = new Timer { Interval = 300 };

        public List<T> Datas { get; set; } = new List<T>();
        public bool AdaPerubahan { get; set; }

        public GridView()
        {
            ReadOnly = true;
            AllowUserToAddRows = false;
            RowHeadersVisible = false;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            refresh.Tick += (s, e) =>
            {
                if (!AdaPerubahan) return;
                AdaPerubahan = false;
                DataSource = Datas.ToList();
            };
            refresh.Start();
        }

        public void ClearData()
        {
            Datas.Clear();
            AdaPerubahan = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) refresh.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace Obsalin
{
    public static class WebView2Helper
    {
        /// <summary>The browser that EvalScriptFuncAsync runs in: the one started last.</summary>
        public static Microsoft.Web.WebView2.WinForms.WebView2 WebView;

        /// <summary>Waits until the selector finds elements or the timeout passes; never throws.</summary>
        public static async Task<HtmlElement[]> WaitElementsSafe(WebView2DevToolsContext driver, string selector, bool firstOnly, int timeout)
        {
            var until = DateTime.Now.AddMilliseconds(timeout);
            try
            {
                while (true)
                {
                    var found = await driver.QuerySelectorAllAsync<HtmlElement>(selector);
                    if (found.Length > 0) return firstOnly ? found.Take(1).ToArray() : found;
                    if (DateTime.Now >= until) return found;
                    await Task.Delay(100);
                }
            }
            catch (Exception)
            {
                return new HtmlElement[0];
            }
        }

        public static async Task<string> GetText(Element element, string defaultValue)
        {
            var text = (await element.GetInnerTextAsync())?.Trim();
            return string.IsNullOrEmpty(text) ? defaultValue : text;
        }

        /// <summary>Deletes the browser's cookies and gives the page to open again.</summary>
        public static Task<string> ClearCache(Microsoft.Web.WebView2.WinForms.WebView2 webView)
        {
            webView.CoreWebView2.CookieManager.DeleteAllCookies();
            return Task.FromResult(webView.Source?.ToString());
        }

        /// <summary>Runs the body of a function in the page and gives back what it returns.</summary>
        public static async Task<string> EvalScriptFuncAsync(string functionBody)
        {
            var json = await WebView.ExecuteScriptAsync($"(function(){{ {functionBody} }})()");
            return json.StartsWith("\"") ? JsonConvert.DeserializeObject<string>(json) : json;
        }

        public static Task NavigateAsync(Microsoft.Web.WebView2.WinForms.WebView2 webView, string url)
        {
            webView.CoreWebView2.Navigate(url);
            return Task.CompletedTask;
        }
    }
}
