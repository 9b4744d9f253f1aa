/*
 * Shows one article from Intent extras in a WebView and lets the user share it. The html extra is
 * patched by string replacement so editor image paths and escaped quotes load, then rendered with
 * LoadDataWithBaseURL. The bt, btnr, wyurl, tpurl and bttp extras are kept in fields for sharing.
 * The right button in the top bar opens a share popup whose choice reaches ShareFunc, which sends
 * to a WeChat chat or timeline through WxPay, or to QQ or Qzone through a QQShare created on first
 * use. OnActivityResult passes results to Tencent with that QQShare's listener.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Webkit;
using Android.OS;
using Android.Graphics;
using Android.Provider;
using Android.Graphics.Drawables;
using Java.IO;
using Java.Interop;
using Android.Widget;
using alsavex.common;
using alsavex;
using Android.Hardware;
using Android.Runtime;
using Android.Views;
using Android.Renderscripts;
using alsavex.bll;
using Android.Text.Style;
using Android.Text;

using Com.Tencent.MM.Sdk.Modelbase;
using Com.Tencent.MM.Sdk.Openapi;
using Android.Content.PM;
using Com.Tencent.Tauth;
using Com.Nostra13.Universalimageloader.Core;

using zz.alsavex.wxapi;
using alsavex;

namespace alsavex
{
    [Activity(Label = "HtmlViewActivity", Theme = "@style/Theme.AppStartLoad")]
    public class zzHYZXViewActivity : BaseActivity
    {
        private string bt;
        private string btnr;
        private string wyurl;
        private string tpurl;
        private string bttp ;

        /// <summary>
        /// Created on first share; OnActivityResult uses it only once it exists.
        /// </summary>
        private QQShare qqShare;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Create your application here
            SetContentView(Resource.Layout.HtmlView);
            setupBackView();

            WebView webView = FindViewById<WebView>(Resource.Id.webView);

            // Any exception while reading extras or patching the html, e.g. a missing html extra,
            // is swallowed and no page is loaded.
            try
            {
                string title = Intent.GetStringExtra("title");
                string html = Intent.GetStringExtra("html");
                bt = Intent.GetStringExtra("bt");
                btnr = Intent.GetStringExtra("btnr");
                wyurl = Intent.GetStringExtra("wyurl");
                tpurl = Intent.GetStringExtra("tpurl");
                bttp = Intent.GetStringExtra("bttp");

                FindViewById<TextView>(Resource.Id.htmlView_title).Text = title;

                webView.Settings.JavaScriptEnabled = true;
                webView.Settings.SetSupportZoom(true);
                webView.Settings.BuiltInZoomControls = true;
                webView.Settings.UseWideViewPort = true;
                webView.Settings.LoadWithOverviewMode = true;
                webView.ScrollBarStyle = ScrollbarStyles.OutsideOverlay;
                webView.ScrollbarFadingEnabled = true;
                webView.VerticalScrollBarEnabled = true;
                webView.HorizontalScrollBarEnabled = true;

                webView.SetWebViewClient(new AwesomeWebClient());
                webView.SetWebChromeClient(new AwesomeWebChromeClient(this));

                // These settings override the zoom and wide-viewport values set above, so the page
                // ends up without zoom and in a single-column layout.
                webView.Settings.SetSupportZoom(false);
                webView.Settings.BuiltInZoomControls = false;
                webView.Settings.UseWideViewPort = false;
                webView.Settings.SetLayoutAlgorithm(WebSettings.LayoutAlgorithm.SingleColumn);
                webView.Settings.LoadWithOverviewMode = true;

                string h = html;
                // Image paths that start with /kindeditor are made absolute with the server
                // address from Defines.Address.
                h = h.Replace("src=\"/kindeditor", "src=\"" + Defines.Address("http://203.0.113.10:3339/kindeditor/"));
                h = h.Replace("/http:", "http:");
                // Strips backslashes left from escaped quotes: src=\"a.jpg\" becomes src="a.jpg\"
                // here and src="a.jpg" after the next line.
                h = h.Replace("src=\\", "src=");
                h = h.Replace("jpg\\", "jpg");

                // With a null base URL, relative links have no origin, which is why the image
                // paths are made absolute above.
                webView.LoadDataWithBaseURL(null, h, "text/html", "UTF-8", null);                
            }
            catch (Exception)
            {

            }
            
            
        
            // Attached outside the try, so the share button is set even when loading the page
            // failed.
            setupRightButton(Resource.Drawable.ic_27, new Action(()=>
            { 
                new SelectSharePopupWindow(this, ShareFunc).Show(webView);
            }));
        }

        /// <summary>
        /// Takes the channel flag chosen in the popup; an unknown flag does nothing, and the method
        /// always returns an empty string.
        /// </summary>
        private string ShareFunc(string flag)
        {
            if (qqShare == null)
            {
                qqShare = new QQShare(this);
            }

            bool ret = false;
            switch (flag)
            {
                case "weixin":
                    // WeChat gets bttp as the image argument, while the QQ branches use tpurl.
                    ret = new WxPay(this).Share( bt, btnr, wyurl,bttp, WxPay.WXScene.WXSceneSession);
                    if (!ret)
                        myToast.Show(this, "分享失败", Android.Widget.ToastLength.Long);
                    break; 

                case "weixinpyq":
                    ret = new WxPay(this).Share( bt, btnr, wyurl,bttp, WxPay.WXScene.WXSceneTimeline);
                    if (!ret)
                        myToast.Show(this, "分享失败", Android.Widget.ToastLength.Long);
                    break;

                case "qzone":
                    // Qzone takes a list of image URLs, so the single tpurl is wrapped in one.
                    var urls = new List<string>();
                    urls.Add(tpurl);
                    qqShare.ShareQzone(bt, btnr, wyurl, urls);
                    break;

                case "qq":
                    qqShare.ShareToQQ(bt, btnr, wyurl, tpurl);
                    break;
            }

            return "";
        }

     

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (qqShare != null)
            {
                // Lets the Tencent SDK dispatch a QQ share result to qqShare.Listener; normal base
                // handling still follows.
                Tencent.OnActivityResultData(requestCode, (int)resultCode, data, qqShare.Listener);
            }

            base.OnActivityResult(requestCode, resultCode, data);
        }

        public class Contact : Java.Lang.Object
        {
            private Activity activity;
            public Contact(Activity aty )
            {
                this.activity = aty;
            }

            /// <summary>
            /// Export gives the method a Java-visible name and JavascriptInterface lets page script
            /// call it.
            /// </summary>
            [Export(), JavascriptInterface()]
            public void test(string p)
            {
                p = p ?? "";
                myToast.Show(activity, "test", ToastLength.Long);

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

        class AwesomeWebClient: WebViewClient
        {
            public AwesomeWebClient()
            {
            }
        }

        class AwesomeWebChromeClient : WebChromeClient
        {
            Activity mParentActivity;
            string mTitle;

            public AwesomeWebChromeClient(Activity parentActivity)
            {
                mParentActivity = parentActivity;
                // Keeps the starting title so it can be restored when loading reaches 100%.
                mTitle = parentActivity.Title;
            }

            public override void OnProgressChanged(WebView view, int newProgress)
            {
                mParentActivity.Title = string.Format("Loading {0}%", newProgress);
                // Activity.SetProgress expects 0 to 10000, so a newProgress of 45 becomes 4500.
                mParentActivity.SetProgress(newProgress * 100);
                if (newProgress == 100)
                {
                    mParentActivity.Title = mTitle;
                }
            }
        }
    }
}
