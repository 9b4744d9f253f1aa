/*
 * A bottom popup that shows the send-order layout over an activity and fills in one order's code
 * and receiver details. The constructor inflates the layout, sets size and touch behavior and
 * attaches a WindowListener. It then dims the activity to half opacity and starts a background
 * OrderMgr.GetInfo lookup. Dismissing the popup makes WindowListener restore full opacity, so
 * dimming and undimming are paired through the activity's window attributes. The radio group
 * handler only toggles the express panel.
 */
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using System;
using alsavex.bll;
using alsavex.model;

namespace alsavex
{
    public class JxsManagerSendWindow : PopupWindow
    {
        private Activity activity;
        private View menuView;
        private View layout_express;
        private TextView tv_ordercode;
        private TextView tv_rece_address;
        private TextView tv_rece_name;
        private TextView tv_rece_phone;
        private string orderid;
        RadioGroup rg_sendtype;

        /// <summary>
        /// 各种属性赋值
        /// </summary>
        public JxsManagerSendWindow(Activity aty,string id, Func<string,string> func)
            : base(aty)
        {
            activity = aty;
            orderid = id;
            var inflater = (LayoutInflater)activity.GetSystemService(Context.LayoutInflaterService);
            menuView = inflater.Inflate(Resource.Layout.activity_jxsmanager_sendorder, null);
            // The background drawable, together with Focusable and OutsideTouchable, lets a touch
            // outside the popup dismiss it.
            this.SetBackgroundDrawable(new BitmapDrawable());
            this.ContentView = menuView;
            Width = ViewGroup.LayoutParams.MatchParent;
            Height = ViewGroup.LayoutParams.WrapContent;
            Focusable = true;
            OutsideTouchable = true;
            WindowListener windowListener = new WindowListener(activity);
            SetTouchInterceptor(windowListener);
            this.SetOnDismissListener(windowListener);

            setupView();
            setControl();
        }

        public void Show(View parent)
        {
            // Anchored at the bottom center of the parent's window and shifted 10 pixels left by
            // the x offset of -10.
            ShowAtLocation(parent, GravityFlags.Bottom | GravityFlags.CenterHorizontal, -10, 0);
        }

        private void setupView()
        {
            tv_ordercode = menuView.FindViewById<TextView>(Resource.Id.tv_ordercode);
            tv_rece_address = menuView.FindViewById<TextView>(Resource.Id.tv_rece_address);
            tv_rece_name = menuView.FindViewById<TextView>(Resource.Id.tv_rece_name);
            tv_rece_phone = menuView.FindViewById<TextView>(Resource.Id.tv_rece_phone);

            rg_sendtype = menuView.FindViewById<RadioGroup>(Resource.Id.rg_sendtype);

            layout_express = menuView.FindViewById<View>(Resource.Id.layout_express);
        }


        private void setControl()
        {
            // The attributes are copied, changed and assigned back, because setting them back is
            // what applies the change. OnDismiss reverses it.
            var lpa = activity.Window.Attributes;
            lpa.Alpha = 0.5f;
            activity.Window.Attributes = lpa;
            setOrderInfo();
            rg_sendtype.CheckedChange += rg_sendtype_CheckedChange;
        }

        void rg_sendtype_CheckedChange(object sender, RadioGroup.CheckedChangeEventArgs e)
        {
            if (e.CheckedId == Resource.Id.rb_send_express)
            {
                layout_express.Visibility = ViewStates.Visible;
            }
            else if (e.CheckedId == Resource.Id.rb_send_byself)
            {
                layout_express.Visibility = ViewStates.Gone;
            }
        }

        private void setOrderInfo()
        {
            System.Threading.Tasks.Task.Run(() =>
            {
                OrderInfo orderinfo = null;

                // Runs off the UI thread, and results are posted back with activity.RunOnUiThread.
                // A failure shows a fixed message with the numeric error code appended.
                var nret = new OrderMgr().GetInfo(orderid, ref orderinfo);
                if (nret == 0)
                {
                    activity.RunOnUiThread(() =>
                    {
                        tv_ordercode.Text = orderinfo.ORDERCODE;
                        tv_rece_address.Text = orderinfo.RECEIVE_ADDRESS;
                        tv_rece_name.Text = orderinfo.RECEIVE_NAME;
                        tv_rece_phone.Text = orderinfo.RECEIVE_PHONE;
                    });
                }
                else
                {
                    myToast.Show(activity, "读取数据失败 " + nret, ToastLength.Long);
                }
            });
        }

        private class WindowListener : Java.Lang.Object, View.IOnTouchListener, PopupWindow.IOnDismissListener
        {
            Activity activity;
            public WindowListener(Activity aty)
            {
                activity = aty;
            }

            /// <summary>
            /// Returning false means the interceptor never consumes a touch, so touches go on to
            /// normal handling.
            /// </summary>
            public bool OnTouch(View v, MotionEvent e)
            {
                return false;
            }

            /// <summary>
            /// Restores the 0.5 alpha set in setControl, however the popup was dismissed.
            /// </summary>
            public void OnDismiss()
            {
                var lpa = activity.Window.Attributes;
                lpa.Alpha = 1f;
                activity.Window.Attributes = lpa;
            }
        }

    }
}
