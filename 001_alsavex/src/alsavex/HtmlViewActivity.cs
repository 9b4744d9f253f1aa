/*
 * Shows an HTML fragment from the launching intent in a WebView, under a title taken from the same
 * intent. OnCreate reads the "title" and "html" extras and configures the WebView and its clients.
 * It then rewrites the markup so editor and image paths work without a base URL and loads it. The
 * nested chrome client shows the load percentage in the activity title and restores the original
 * title at 100%.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Android.Webkit;
using Android.Views;

using Java.Net;

namespace alsavex
{
    [Activity(Label = "HtmlViewActivity", Theme = "@style/Theme.AppStartLoad")]
    public class HtmlViewActivity : BaseActivity
    {
        #region internal class

        /// <summary>
        /// Marks test for page scripts through the JavascriptInterface and Export attributes. test
        /// turns a null argument into an empty string and shows a toast on the activity given to
        /// the constructor.
        /// </summary>
        public class Contact : Java.Lang.Object
        {
            Android.App.Activity activity;

            public Contact(Android.App.Activity aty)
            {
                this.activity = aty;
            }

            [JavascriptInterface]
            [Java.Interop.Export]
            public void test(string p)
            {
                p = p == null ? "" : p;
                myToast.Show(activity, "test");
            }
        }

        private class JsObject : Java.Lang.Object
        {
            [JavascriptInterface]
            public string toString()
            {
                return "injectedObject";
            }
        }

        private class AwesomeWebClient : WebViewClient
        {
        }

        private class AwesomeWebChromeClient : WebChromeClient
        {
            Activity mParentActivity;
            string mTitle;

            /// <summary>
            /// Captures the activity title at construction so it can be restored once loading
            /// completes.
            /// </summary>
            public AwesomeWebChromeClient(Activity parentActivity)
            {
                mParentActivity = parentActivity;
                mTitle = parentActivity.Title;
            }

            public override void OnProgressChanged(WebView view, int newProgress)
            {
                mParentActivity.Title = string.Format("Loading {0}%", newProgress);
                // Activity progress uses a 0 to 10000 scale, so 45% is passed as 4500.
                mParentActivity.SetProgress(newProgress * 100);

                if (newProgress == 100)
                    mParentActivity.Title = mTitle;
            }
        }

        #endregion


        #region public methods

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
			SetContentView(Resource.Layout.HtmlView);
            setupBackView();

            // Everything below sits inside a catch-all. For example, a missing "html" extra makes
            // aa null, so Replace throws; the exception is swallowed and the WebView stays empty.
            try
            {
                string title = this.Intent.GetStringExtra("title");
                string html = this.Intent.GetStringExtra("html");
                FindViewById<TextView>(Resource.Id.htmlView_title).Text = title;

                var myWebView = FindViewById<WebView>(Resource.Id.webView);
                myWebView.Settings.JavaScriptEnabled = true;
                myWebView.Settings.SetSupportZoom(true);
                myWebView.Settings.BuiltInZoomControls = true;
                myWebView.Settings.UseWideViewPort = true;
                myWebView.Settings.LoadWithOverviewMode = true;

                //滚动条样式和滚动条状态
                myWebView.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                myWebView.ScrollbarFadingEnabled = true;
                myWebView.VerticalScrollBarEnabled = true;
                myWebView.HorizontalScrollBarEnabled = true;

                myWebView.SetWebViewClient(new AwesomeWebClient());
                myWebView.SetWebChromeClient(new AwesomeWebChromeClient(this));

                
                // These assignments override the ones made above. Zoom, the built-in zoom controls
                // and the wide viewport end up disabled, while overview mode stays on.
                myWebView.Settings.SetSupportZoom(false);
                myWebView.Settings.BuiltInZoomControls = false;
                myWebView.Settings.UseWideViewPort = false;//将图片调整到适合webview的大小

                myWebView.Settings.SetLayoutAlgorithm(WebSettings.LayoutAlgorithm.SingleColumn);//支持内容重新布局,一共有三种方式 
                                                                                                //WebSettings.LayoutAlgorithm.NARROW_COLUMNS：可能的话使所有列的宽度不超过屏幕宽度
                                                                                                //WebSettings.LayoutAlgorithm.SINGLE_COLUMN：所有列的宽度不超过屏幕宽度
                                                                                                //WebSettings.LayoutAlgorithm.NORMAL：正常显示不做任何渲染


                myWebView.Settings.LoadWithOverviewMode = true;

                // The markup is loaded with a null base URL, so relative paths would not resolve.
                // The "kindeditor/" prefix is therefore replaced with the value from
                // Defines.Address. If that value starts with http:, a path written as
                // "/kindeditor/a.jpg" becomes "/http:..." and the next replacement removes the
                // slash. The last two replacements strip escape backslashes, so src=\"a.jpg\"
                // becomes src="a.jpg".
                string aa = html;
                aa = aa.Replace("kindeditor/", Defines.Address("http://203.0.113.10:3339/kindeditor/"));
                aa = aa.Replace("/http:", "http:");
                aa = aa.Replace("src=\\", "src=");
                aa = aa.Replace("jpg\\", "jpg");
                myWebView.LoadDataWithBaseURL(null, aa, "text/html", "UTF-8", null);

            }
            catch(Exception)
            {

            }
            
		}
        #endregion
    }
}
