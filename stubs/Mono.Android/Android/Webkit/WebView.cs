// Stand-in for Android.Webkit: a web view that records the URL or HTML it was given and tells its clients the page loaded.
using System;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Util;

namespace Android.Webkit
{
    public class WebSettings : Java.Lang.Object
    {
        public enum LayoutAlgorithm { SingleColumn = 1 }
        public bool JavaScriptEnabled { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public bool UseWideViewPort { get; set; }
        public bool LoadWithOverviewMode { get; set; }
        public bool SupportZoom { get; private set; } = true;
        public LayoutAlgorithm Layout { get; private set; }
        public void SetSupportZoom(bool support) => SupportZoom = support;
        public void SetLayoutAlgorithm(LayoutAlgorithm l) => Layout = l;
    }

    public class WebViewClient : Java.Lang.Object { }

    public class WebChromeClient : Java.Lang.Object
    {
        public virtual void OnProgressChanged(WebView view, int newProgress) { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute { }

    public class WebView : Android.Views.ViewGroup
    {
        WebChromeClient chrome;
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public WebSettings Settings { get; } = new WebSettings();
        public string Url { get; private set; }
        /// <summary>The HTML given to LoadData, if the page came from it.</summary>
        public string Html { get; private set; }

        public WebViewClient WebViewClient { get; private set; }
        public void SetWebViewClient(WebViewClient c) => WebViewClient = c;
        public void SetWebChromeClient(WebChromeClient c) => chrome = c;

        public void LoadUrl(string url)
        {
            Url = url; Html = null;
            Loaded();
        }

        public void LoadData(string data, string mimeType, string encoding)
        {
            Url = "data:" + mimeType; Html = data ?? "";
            Loaded();
        }

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl) => LoadData(data, mimeType, encoding);

        /// <summary>The page is there at once: the chrome client hears 100%.</summary>
        void Loaded() => Post(() => chrome?.OnProgressChanged(this, 100));

        /// <summary>`url ...` for a page loaded by URL; for HTML, `html "..."` with the text a reader would see.</summary>
        public override string Describe()
        {
            if (Html == null) return Url == null ? null : "url " + Url;
            string text = Android.Text.Html.FromHtml(Regex.Replace(Html, @"<(script|style)\b.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase)).ToString();
            text = Regex.Replace(text, @"\s+", " ").Trim();
            return "html \"" + (text.Length > 80 ? text.Substring(0, 80) + "…" : text) + "\"";
        }
    }
}
