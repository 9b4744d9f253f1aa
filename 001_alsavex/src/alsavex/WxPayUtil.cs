/*
 * Turns a WeChat payment response into a toast and passes the error code to a one-shot static
 * callback. Code 0 shows success, -1 shows failure with ErrStr appended when present, and -2 shows
 * cancel. Any other code shows no toast but still reaches the callback.
 */
using System;
using Android.App;

using zz.alsavex.wxapi;
using Com.Tencent.MM.Sdk.Constants;
using Com.Tencent.MM.Sdk.Modelbase;

namespace alsavex
{
    public class WxPayUtil
    {
        /// <summary>
        /// Static, so it is shared by every instance; OnResp calls it at most once and then clears
        /// it.
        /// </summary>
        public static Func<Activity, int, int> payComplete;
        Activity activity;

        public int WXAPIFactoryID = Resource.Layout.wxapi_launcher;
        public int TransparentID = Resource.Layout.transparent;

        public WxPayUtil(Activity aty)
        {
            this.activity = aty;
        }

        public void OnResp(BaseResp p0)
        {
            if (p0.ErrCode2 == 0)
            {
                alsavex.myToast.Show(activity, "支付成功", Android.Widget.ToastLength.Long);
            }
            else if (p0.ErrCode2 == -1)
            {
                alsavex.myToast.Show(activity, "支付失败 " + (p0.ErrStr == null ? "" : p0.ErrStr), Android.Widget.ToastLength.Long);
            }
            else if (p0.ErrCode2 == -2)
            {
                alsavex.myToast.Show(activity, "取消支付", Android.Widget.ToastLength.Long);
            }

            if (payComplete != null)
            {
                payComplete(activity, p0.ErrCode2);
                payComplete = null;
            }
        }

    }
}
