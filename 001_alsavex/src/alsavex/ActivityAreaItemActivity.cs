/*
 * Shows an HTML fragment passed in the starting intent inside a WebView. setControl reads the TPSM
 * extra, falling back to HDMS, rewrites a few path and escaped-quote patterns in it, and loads the
 * result as inline HTML. A chrome client mirrors loading progress in the activity title and puts
 * the original title back at 100 percent.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace alsavex
{
    /// <summary>
    /// 活动提示层
    /// </summary>
    [Activity(Label = "活动详情", WindowSoftInputMode = SoftInput.StateHidden, ScreenOrientation = ScreenOrientation.Portrait,
     Theme = "@style/activity_base_style_no_title_black")]
    public class ActivityAreaItemActivity : BaseActivity
    {


        /// <summary>
        /// Holds the HTML text itself rather than a link, because it is passed to
        /// LoadDataWithBaseURL as page content.
        /// </summary>
        private String mUrl;


        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);


            SetContentView(Resource.Layout.orderdetailweb);

            setupBackView();
            setupView();
            setControl();
           
        }

       
        //初始化界面控件
        private void setupView()
        {
            TextView titleTxtview = this.FindViewById<TextView>(Resource.Id.tv_sphz_key);
            titleTxtview.SetText(Resource.String.orderdetails);
        }


        //给界面控件设置属性
        private void setControl()
        {
           Intent intent =  this.Intent;
            // TPSM takes priority, and HDMS is read only when TPSM is absent.
            mUrl = intent.GetStringExtra("TPSM") ?? intent.GetStringExtra("HDMS");

            WebView lWebView = (WebView)this.FindViewById(Resource.Id.webview);
            lWebView.Settings.JavaScriptEnabled = true;
            lWebView.Settings.SetSupportZoom(true);
            lWebView.Settings.BuiltInZoomControls = true;
            lWebView.Settings.UseWideViewPort = true;//  设置此属性，可任意比例缩放
            lWebView.Settings.LoadWithOverviewMode = true;
            lWebView.ScrollBarStyle = ScrollbarStyles.OutsideOverlay;
            lWebView.ScrollbarFadingEnabled = true;
            lWebView.VerticalScrollBarEnabled = true;
            lWebView.HorizontalScrollBarEnabled = true;
            lWebView.SetWebViewClient(new AwesomeWebClient());

            lWebView.SetWebChromeClient(new AwesomeWebChromeClient(this));
            //根据Html里面的内容撑开window
            lWebView.Settings.SetSupportZoom(false);
            lWebView.Settings.BuiltInZoomControls = false;
            lWebView.Settings.UseWideViewPort = false;
            lWebView.Settings.SetLayoutAlgorithm(WebSettings.LayoutAlgorithm.SingleColumn);
            lWebView.Settings.LoadWithOverviewMode = true;
            string mdata = (string)mUrl;
            // Relative kindeditor paths are pointed at an absolute server address. The next line
            // then collapses the leading slash left in front of the inserted scheme, so
            // /kindeditor/a.jpg ends up as a plain absolute http address. The two lines after it
            // drop backslashes that precede src values or follow jpg.
            mdata = mdata.Replace("kindeditor/", Defines.Address("http://203.0.113.50:3339/kindeditor/"));
            mdata = mdata.Replace("/http:", "http:");
            mdata = mdata.Replace("src=\\", "src=");
            mdata = mdata.Replace("jpg\\", "jpg");
            // With a null base URL there is no page address to resolve relative links against, so
            // only the absolute paths produced above point at the server.
            lWebView.LoadDataWithBaseURL(null, mdata, "text/html", "UTF-8", null);



        }

     

        private class AwesomeWebClient : WebViewClient
        {
           
        }

        private class AwesomeWebChromeClient : WebChromeClient
        {
            //Define parent activity for callbacks, etc
            private Activity mParentActivity = null;
            private string mTitle = null;

            public AwesomeWebChromeClient(Activity parentActivity)
            {
                mParentActivity = parentActivity;
                // The title at construction is kept so it can be put back when loading completes.
                mTitle = parentActivity.Title;
            }

            public override void OnProgressChanged(WebView view, int newProgress)
            {
                //use parent's UI to show progress
                mParentActivity.Title = String.Format("Loading {0}%", newProgress);
                // WebView progress runs from 0 to 100, while the activity progress bar expects 0
                // to 10000, so 45 percent becomes 4500.
                mParentActivity.SetProgress(newProgress * 100);

                if (newProgress == 100)
                {
                    mParentActivity.Title = mTitle;
                }
            }


        }   
       
    }
}
