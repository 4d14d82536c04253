// Stand-in for Android.Webkit: a WebView that loads its pages with HTTP, follows redirects and tells
// its WebViewClient each page it finished. The device's only network is this machine: a page on
// another host does not load, and it finishes as an error page does on Android.
using System;
using System.Net;
using System.Net.Http;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Views
{
    /// <summary>
    /// Imitates page loading with HTTP GET requests only: response bodies are never read or
    /// rendered, and of the settings only UserAgentString affects a load.
    /// </summary>
    public enum ScrollbarStyles { InsideOverlay = 0, InsideInset = 16777216, OutsideOverlay = 33554432, OutsideInset = 50331648 }
}

namespace Android.Webkit
{
    public enum CacheModes { Default = -1, NoCache = 2 }

    public class WebSettings : Java.Lang.Object
    {
        public string UserAgentString { get; set; }
        public bool SafeBrowsingEnabled { get; set; }
        public CacheModes CacheMode { get; set; }
        public bool SaveFormData { get; set; }
        public bool SavePassword { get; set; }
        public bool JavaScriptEnabled { get; set; }
        public bool BuiltInZoomControls { get; set; }

        public void SetAppCacheEnabled(bool flag) { }
        public void SetSupportZoom(bool support) { }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageFinished(WebView view, string url) { }

        public virtual void OnReceivedHttpAuthRequest(WebView view, HttpAuthHandler handler, string host, string realm) => handler.Cancel();
    }

    public class HttpAuthHandler : Java.Lang.Object
    {
        internal NetworkCredential Credential { get; private set; }

        /// <summary>
        /// Proceed only stores the credential, and Load never asks the client for HTTP auth, so
        /// unlike Android no request is retried with it.
        /// </summary>
        public void Proceed(string username, string password) => Credential = new NetworkCredential(username, password);

        public void Cancel() => Credential = null;
    }

    public class CookieManager : Java.Lang.Object
    {
        public static CookieManager Instance { get; } = new CookieManager();

        internal CookieContainer Cookies { get; private set; } = new CookieContainer();

        /// <summary>
        /// These calls do nothing here, so the third-party cookie choice and flushing are not kept,
        /// and RemoveAllCookies never calls its callback, which Android calls with the result.
        /// </summary>
        public void SetAcceptThirdPartyCookies(WebView webview, bool accept) { }
        public void RemoveAllCookies(Java.Lang.Object callback) => Cookies = new CookieContainer();
        public void RemoveSessionCookie() => Cookies = new CookieContainer();
        public void RemoveAllCookie() => Cookies = new CookieContainer();
        public void Flush() { }
    }

    public class WebView : ViewGroup
    {
        private WebViewClient client = new WebViewClient();
        private bool destroyed;

        public WebView(Context context) : base(context) { }
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public WebSettings Settings { get; } = new WebSettings();
        public string Url { get; private set; }
        public ScrollbarStyles ScrollBarStyle { get; set; }
        public bool ScrollbarFadingEnabled { get; set; }

        public static void SetWebContentsDebuggingEnabled(bool enabled) { }

        public void SetWebViewClient(WebViewClient client) => this.client = client;
        public void ClearHistory() { }
        public void ClearCache(bool includeDiskFiles) { }
        public void ClearFormData() { }
        public void Destroy() => destroyed = true;

        public void LoadUrl(string url) => Load(url);

        /// <summary>Follows the redirects of the page; each page that ends the load is told to the client.</summary>
        private async void Load(string url)
        {
            using var handler = new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = CookieManager.Instance.Cookies };
            using var http = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(20) };
            for (int hops = 0; hops < 10 && !destroyed; hops++)
            {
                Url = url;
                var uri = new Uri(url);
                if (!uri.IsLoopback) break;
                var request = new HttpRequestMessage(HttpMethod.Get, uri);
                request.Headers.UserAgent.TryParseAdd(Settings.UserAgentString);
                HttpResponseMessage response;
                try { response = await http.SendAsync(request); }
                catch (HttpRequestException e)
                {
                    Log.Warn("WebView", url + ": " + e.Message);
                    break;
                }
                if ((int)response.StatusCode / 100 != 3 || response.Headers.Location == null) break;
                url = new Uri(uri, response.Headers.Location).ToString();
            }
            if (!destroyed) client.OnPageFinished(this, Url);
        }
    }
}
