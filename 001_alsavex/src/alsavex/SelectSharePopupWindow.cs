/*
 * Bottom popup with four share targets. Tapping one passes its key, "weixin", "weixinpyq", "qzone"
 * or "qq", to the caller's function and then closes the popup. The caller decides how to share for
 * each key, and the function's return value is ignored. The touch listener lets every touch
 * through, and unlike the address and pay popups this one does not dim the activity.
 */
using System;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;

using alsavex.common;

namespace alsavex
{
    public class SelectSharePopupWindow : PopupWindow
    {
        Activity activity;

        View layout_share_weixin;
        View layout_share_weixinpyq;
        View layout_share_qzone;
        View layout_share_qq;

        /// <summary>
        /// Each click handler calls this without a null check, so it must be supplied.
        /// </summary>
        Func<string, string> shareFunc;

        View menuView;

        public SelectSharePopupWindow(Activity aty,Func<string,string> func) : base(aty)
        {
            activity = aty;

            var inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
            menuView = inflater.Inflate(Resource.Layout.PselectShare, null);

            this.SetBackgroundDrawable(new BitmapDrawable());
            this.ContentView = menuView;

            this.Width = WindowManagerLayoutParams.MatchParent;
            this.Height = ViewGroup.LayoutParams.WrapContent;
            // Focusable together with OutsideTouchable lets a tap outside the popup or the back
            // key close it.
            this.Focusable = true;
            this.OutsideTouchable = true;
            
            var windowListener = new ShareWindowListener(activity);
            
            this.SetTouchInterceptor(windowListener);
            
            this.shareFunc = func;
            
            setupView();
            setControl();

        }

        public void Show(View parent)
        {
            this.ShowAtLocation(parent, GravityFlags.Bottom | GravityFlags.CenterHorizontal, -10, 0);
            
        }
        private void setupView()
        {
            layout_share_weixin= menuView.FindViewById<View>(Resource.Id.layout_Weixin);
            layout_share_weixinpyq= menuView.FindViewById<View>(Resource.Id.layout_Weixinpyq);
            layout_share_qzone = menuView.FindViewById<View>(Resource.Id.layout_qzone);
            layout_share_qq = menuView.FindViewById<View>(Resource.Id.layout_qq);
        }

        private void setControl()
        {
            // The key is sent to shareFunc before Dismiss, so the caller acts while the popup is
            // still showing.
            layout_share_weixin.Click += (param0, param1) => {
                shareFunc("weixin");
                this.Dismiss();
            };
            layout_share_weixinpyq.Click += (param0, param1) => {
                shareFunc("weixinpyq");
                this.Dismiss();
            };
            layout_share_qzone.Click += (param0, param1) => {
                shareFunc("qzone");
                this.Dismiss();
            };
            layout_share_qq.Click += (param0, param1) => {
                shareFunc("qq");
                this.Dismiss();
            };

        }

        /// <summary>
        /// Only its touch handler is installed, since the popup never registers it as a dismiss
        /// listener. OnTouch returns false, so touches reach the popup.
        /// </summary>
        class ShareWindowListener : Java.Lang.Object, View.IOnTouchListener, PopupWindow.IOnDismissListener
        {
            Activity activity;
            public ShareWindowListener(Activity aty)
            {
                activity = aty;
            }

            public bool OnTouch(View v, MotionEvent e)
            {
                return false;
            }

            public void OnDismiss()
            {
            }
        }
       
    }
}
