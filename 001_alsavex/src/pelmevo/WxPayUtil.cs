/*
 * Turns a WeChat share response into a toast. Code 0 reports success, -1 reports failure with
 * ErrStr appended when present, and -2 reports cancel; any other code shows nothing. It holds the
 * Activity the toasts appear on and the layout id that the entry activity loads.
 */
using Android.App;
using alsavex;
namespace pelmevo
{
    public class WxPayUtil
    {
        Activity activity;

        public int WXAPIFactoryID = Resource.Layout.wxapi_launcher;
        public int TransparentID = Resource.Layout.transparent;

        public WxPayUtil(Activity aty)
        {
            this.activity = aty;
        }
        public void OnResp(Com.Tencent.MM.Sdk.Modelbase.BaseResp p0)
        {
            if (p0.ErrCode2 == 0)
            {
                alsavex.myToast.Show(activity, "分享成功", Android.Widget.ToastLength.Long);
                return;
            }
            if (p0.ErrCode2 == -1)
            {
                alsavex.myToast.Show(activity, "分享失败 " + (p0.ErrStr == null ? "" : p0.ErrStr), Android.Widget.ToastLength.Long);
                return;
            } 
            if (p0.ErrCode2 == -2)
            {
                alsavex.myToast.Show(activity, "取消分享", Android.Widget.ToastLength.Long);
                return;
            }
        }
    }
}
