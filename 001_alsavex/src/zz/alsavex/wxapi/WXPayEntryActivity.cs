/*
 * Exported activity that WeChat opens with a payment result. It hands the Intent to the API, and
 * each response goes to the alsavex WxPayUtil for the toast and the static payComplete callback
 * before the activity finishes.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

using Com.Tencent.MM.Sdk.Openapi;
using Com.Tencent.MM.Sdk.Constants;
using Com.Tencent.MM.Sdk.Modelbase;


using zz.alsavex.wxapi;
using alsavex;

namespace zz.alsavex.wxapi
{
    [Activity(Label = "WXPayEntryActivity", MainLauncher = false, Exported = true, Theme = "@style/myTranslucent")]
    public class WXPayEntryActivity : Activity, IWXAPIEventHandler
    {
        IWXAPI api;
        WxPayUtil wxPayUtil;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            wxPayUtil = new WxPayUtil(this);

            SetContentView(wxPayUtil.WXAPIFactoryID);

      
            api = WXAPIFactory.CreateWXAPI(this, "YOUR_WECHAT_APP_ID");
            api.HandleIntent(Intent, this);
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);

            // Replaces Intent so later reads see the new one, then parses the new result the same
            // way OnCreate does.
            Intent = intent;
            api.HandleIntent(intent, this);
        }

        public void OnReq(BaseReq p0)
        {
        }

        public void OnResp(BaseResp p0)
        {
            wxPayUtil.OnResp(p0);
            Finish();
        }

       
    }
}
