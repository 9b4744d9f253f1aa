/*
 * Shows one user message. The message ID arrives as a string extra, UserMessageMgr fetches the
 * message on a background task, and setControl then fills the title, marks the message as read
 * locally, updates the message count and renders the HTML body in a WebView. setControl also runs
 * once from OnCreate before any data exists and returns early there. Two nested clients are
 * attached to the WebView, and one of them shows page-load progress in the activity title.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Newtonsoft.Json;
using alsavex;
using alsavex.bll;
using alsavex.common;
using alsavex.model;

namespace alsavex
{
    /// <summary>
    /// 我的消息-消息体。
    /// </summary>
    [Activity(Label = "MyMessageItemActivity", WindowSoftInputMode = SoftInput.StateAlwaysHidden, Theme = "@style/activity_base_style_no_title_black", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MyMessageItemActivity : BaseActivity
    {
        TextView mMsg_title ;
        View layout_tag;
        TextView mMsg_info;
        /// <summary>
        /// Filled by GetMessageModel through a ref argument on the background task; it stays null
        /// until then.
        /// </summary>
        UserMessage messageModel;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.my_message_item);
            setupBackView();
            setupView();
            // Runs before the fetch finishes, while messageModel is still null, so it returns at
            // once; the real binding happens after the fetch.
            setControl();
        }
        //初始化
        private void setupView()
        {
            var textView = FindViewById<TextView>(Resource.Id.mTitleToolBar);
            textView.Text = "我的消息";
            mMsg_title = FindViewById<TextView>(Resource.Id.msg_title);
            layout_tag = FindViewById<View>(Resource.Id.layout_tag);
            mMsg_info = FindViewById<TextView>(Resource.Id.msg_info);
           
            readMessage();
                     

        }
        //读取消息
        private void readMessage()
        {
            // Convert.ToInt32 returns 0 for a null extra and throws for text that is not a number.
            int id = Convert.ToInt32(Intent.GetStringExtra("tag"));
            Task.Run(new Action(() =>
            {
                var msg = new UserMessageMgr();
                var code = msg.GetMessageModel(id, ref messageModel);
                // Code 0 means success, and binding is posted to the UI thread because it touches
                // views; other codes are turned into a message text by myToast.GetNetError.
                if (code == 0)
                {
                    RunOnUiThread(new Action(() => setControl()));
                }
                else
                {
                    myToast.Show(this, myToast.GetNetError(code), ToastLength.Long);
                }

            }));
        }
        //绑定消息
        private void setControl()
        {
            if (messageModel == null)
            {
                return;
            }
            mMsg_title.SetText(messageModel.BT, TextView.BufferType.Normal);
            // The message ID is converted to int for the local read-flag record; an ID that is not
            // a number throws here.
            new LocalStorage.UserMessage() { MessageID = Convert.ToInt32(messageModel.ID) }.SetReadFlag();//保存md已读状态

            // Runs after SetReadFlag, so this message is already marked when it runs.
            TipNum.Update_UserMessageCount(this);
           
            var webView = FindViewById<Android.Webkit.WebView>(Resource.Id.webview);
            webView.Settings.JavaScriptEnabled = false;
           
            webView.Settings.SetSupportZoom(true);
            webView.Settings.BuiltInZoomControls = true;
            webView.Settings.UseWideViewPort = true;//将图片调整到适合webview的大小
            webView.Settings.LoadWithOverviewMode = true;

            webView.ScrollBarStyle = ScrollbarStyles.OutsideOverlay;
            webView.ScrollbarFadingEnabled = true;
            webView.VerticalScrollBarEnabled = true;
            webView.HorizontalScrollBarEnabled = true;
            webView.SetWebViewClient(new AwesomeWebClient());
            webView.SetWebChromeClient(new AwesomeWebChromeClient(this));

          

            // These later assignments are the ones in effect when the content loads: zoom and its
            // controls off, wide viewport off and single-column layout.
            webView.Settings.SetSupportZoom(false);

            webView.Settings.BuiltInZoomControls = false; // 设置不显示缩放按钮
            webView.Settings.UseWideViewPort = false;
            webView.Settings.SetLayoutAlgorithm(WebSettings.LayoutAlgorithm.SingleColumn);
            webView.Settings.LoadWithOverviewMode = true; // 缩放至屏幕的大小
            string content = messageModel.ZW;
            // Rewrites the stored HTML so it renders from a string: relative kindeditor/ paths get
            // the absolute prefix from Defines.Address, a slash directly before http: is dropped,
            // and the escaped src=\ and jpg\ sequences lose their backslash.
            content = content.Replace("kindeditor/",Defines.Address("http://203.0.113.10:3339/kindeditor/"));
            content = content.Replace("/http:","http:");
            content = content.Replace("src=\\", "src=");
            content = content.Replace("jpg\\", "jpg");
            // With a null base URL, relative links left in the HTML have no server to resolve
            // against, so the kindeditor paths are made absolute before loading.
            webView.LoadDataWithBaseURL(null, content, "text/html", "UTF-8", null);           
        }
        
        /// <summary>
        /// 加载WebView链接
        /// </summary>
        class AwesomeWebClient : WebViewClient
        {
            public AwesomeWebClient()
            {

            }
      
        }

        /// <summary>
        /// 处理显示进度
        /// </summary>
        class AwesomeWebChromeClient : WebChromeClient
        {
            private Activity mParentActivity;
            /// <summary>
            /// Title captured at construction, restored when loading reaches 100%.
            /// </summary>
            private string mTitle;

            public AwesomeWebChromeClient(Activity parentActivity)
            {
                mParentActivity = parentActivity;

                // Set initial title
                mTitle = parentActivity.Title;
            }

            public override void OnProgressChanged(WebView view, int newProgress)
            {
                // Update the title with current progress
                mParentActivity.Title = string.Format("Loading {0}%", newProgress);

                // Activity.SetProgress expects a value from 0 to 10000, so the percentage is
                // scaled by 100; for example, 45% becomes 4500.
                mParentActivity.SetProgress(newProgress * 100);
                if (newProgress == 100)
                {
                    mParentActivity.Title = mTitle;
                }
            }
        }

    }
}
