// Stand-in for Microsoft Edge WebView2 (Microsoft.Web.WebView2.WinForms / .Core), whose renderer
// Linux lacks, and for WebView2.DevTools.Dom. Navigation is a real HTTP GET through AngleSharp's
// loader, the DOM is AngleSharp's and scripts run through AngleSharp.Js. Resource filters block
// the requests they match, answering each with an empty page. The control shows the page's text
// instead of rendering it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Io;
using AngleSharp.Js;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2WebResourceContext { All, Document, Script, Image }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        public bool IsSuccess { get; set; }
    }

    /// <summary>Cookies of the browser, kept in memory and sent back to the site they came from.</summary>
    public class CoreWebView2CookieManager : ICookieProvider
    {
        private CookieContainer jar = new CookieContainer();

        public string GetCookie(Url url) => jar.GetCookieHeader(new Uri(url.Href));

        public void SetCookie(Url url, string value) => jar.SetCookies(new Uri(url.Href), value);

        public void DeleteAllCookies() => jar = new CookieContainer();
    }

    public class CoreWebView2
    {
        private readonly Microsoft.Web.WebView2.WinForms.WebView2 owner;
        private readonly List<Regex> filters = new List<Regex>();
        private readonly List<string> scripts = new List<string>();
        private readonly IBrowsingContext context;
        private CancellationTokenSource navigation;

        public CoreWebView2CookieManager CookieManager { get; } = new CoreWebView2CookieManager();
        internal IDocument Document { get; private set; }

        internal CoreWebView2(Microsoft.Web.WebView2.WinForms.WebView2 owner)
        {
            this.owner = owner;
            // The filter refuses blocked requests; a refused page opens empty at its address.
            var loader = new LoaderOptions { IsResourceLoadingEnabled = true, Filter = request => !IsBlocked(request.Address.Href) };
            context = BrowsingContext.New(Configuration.Default.WithDefaultLoader(loader).WithJs().With(CookieManager));
        }

        /// <summary>Blocks every later request whose URL matches the pattern (* stands for any text).</summary>
        public void AddWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext resourceContext)
        {
            // The real WebView2 only raises WebResourceRequested for URLs that match such a filter
            // and leaves any blocking to a handler. This stub blocks every match itself and
            // ignores the resource context.
            filters.Add(new Regex("^" + Regex.Escape(uri).Replace("\\*", ".*") + "$", RegexOptions.IgnoreCase));
        }

        internal bool IsBlocked(string url) => filters.Any(f => f.IsMatch(url));

        /// <summary>Runs the script in every document opened from now on.</summary>
        public Task<string> AddScriptToExecuteOnDocumentCreatedAsync(string javaScript)
        {
            // The real method runs the script as each document is created, before the page's own
            // scripts; here the scripts run only after the page has loaded.
            scripts.Add(javaScript);
            return Task.FromResult(scripts.Count.ToString());
        }

        public async void Navigate(string uri)
        {
            navigation?.Cancel();
            var cancel = navigation = new CancellationTokenSource();
            bool success = false;
            try
            {
                var document = await context.OpenAsync(uri, cancel.Token);
                // A navigation cancelled by a newer one or by Stop raises no NavigationCompleted
                // here, whereas the real control reports it with IsSuccess false.
                if (cancel.IsCancellationRequested) return;
                foreach (var script in scripts) document.ExecuteScript(script);
                Document = document;
                success = true;
            }
            catch (Exception) when (!cancel.IsCancellationRequested)
            {
            }
            catch (Exception)
            {
                return;
            }
            owner.OnNavigationCompleted(success);
        }

        internal void Stop() => navigation?.Cancel();

        internal object Execute(string javaScript) => Document?.ExecuteScript(javaScript);
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control
    {
        private readonly TextBox page = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };

        public CoreWebView2 CoreWebView2 { get; private set; }

        public Uri Source => CoreWebView2?.Document == null ? null : new Uri(CoreWebView2.Document.Url);

        public event EventHandler CoreWebView2InitializationCompleted;
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        public WebView2()
        {
            Controls.Add(page);
        }

        public Task EnsureCoreWebView2Async()
        {
            if (CoreWebView2 == null)
            {
                CoreWebView2 = new CoreWebView2(this);
                // The real control raises this event asynchronously after initialization; this
                // stub raises it synchronously, before the returned task.
                CoreWebView2InitializationCompleted?.Invoke(this, EventArgs.Empty);
            }
            return Task.CompletedTask;
        }

        internal void OnNavigationCompleted(bool success)
        {
            var document = CoreWebView2.Document;
            if (success && !IsDisposed) page.Text = document.Title + Environment.NewLine + document.Body?.TextContent;
            NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs { IsSuccess = success });
        }

        public void Stop() => CoreWebView2?.Stop();

        /// <summary>Runs the script in the page and gives its result as JSON.</summary>
        public Task<string> ExecuteScriptAsync(string javaScript)
        {
            return Task.FromResult(JsonConvert.SerializeObject(CoreWebView2?.Execute(javaScript)));
        }
    }
}

namespace WebView2.DevTools.Dom
{
    /// <summary>DOM access to the page that the WebView2 shows now.</summary>
    public class WebView2DevToolsContext
    {
        private readonly CoreWebView2 core;

        internal WebView2DevToolsContext(CoreWebView2 core)
        {
            this.core = core;
        }

        public Task<T[]> QuerySelectorAllAsync<T>(string selector) where T : Element
        {
            var found = core.Document?.QuerySelectorAll(selector).ToArray() ?? new IElement[0];
            return Task.FromResult(found.Select(e => (T)Element.Wrap(e)).ToArray());
        }

        public Task DisposeAsync() => Task.CompletedTask;
    }

    public static class DevToolsContextExtensions
    {
        public static Task<WebView2DevToolsContext> CreateDevToolsContextAsync(this CoreWebView2 core)
        {
            return Task.FromResult(new WebView2DevToolsContext(core));
        }
    }

    public class Element
    {
        internal IElement Node;

        internal static Element Wrap(IElement node) => node == null ? null : new HtmlElement { Node = node };

        public Task<string> GetOuterHtmlAsync() => Task.FromResult(Node.OuterHtml);

        /// <summary>
        /// The real innerText follows the rendered layout; this stub gives textContent, which also
        /// includes hidden and script text.
        /// </summary>
        public Task<string> GetInnerTextAsync() => Task.FromResult(Node.TextContent);

        public Task<Element> QuerySelectorAsync(string selector) => Task.FromResult(Wrap(Node.QuerySelector(selector)));
    }

    public class HtmlElement : Element { }
}
