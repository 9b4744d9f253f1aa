/*
 * Bottom popup that shows an order's amount and lets the user pay it by one of five methods,
 * numbered "0" to "4" both for the PayType labels and in Pay. Alipay, Unppay and WxPay run through
 * helper classes that call back into the matching PayComplete method. The transfer and card
 * methods start other activities for a result and close the popup. The ispay flag, set by the
 * first Pay call, works with parentType to decide where the user lands next. For parentType 0,
 * cancelling, closing before paying, and Alipay or WeChat completion all open MyOrdersActivity and
 * finish the host activity. For parentType 1, payCompleteFunc receives the order code after a
 * successful Alipay or WeChat payment.
 */
using System;
using System.Threading;

using Android.App;
using Android.OS;
using Android.Content;
using Android.Widget;
using Android.Views;
using Android.Graphics;
using Android.Net;
using Android.Graphics.Drawables;

using alsavex.bll;
using alsavex.common;
using alsavex.model;

namespace alsavex
{
    public class SelectPayPopupWindow : PopupWindow
    {
        Activity activity;

        View layout_alipay;
        View layout_unpay;
        View layout_wxpay;
        View layout_transfer;
        View layout_clipay;

        CheckBox chk_alipay_flag;
        CheckBox chk_unpay_flag;
        CheckBox chk_wxpay_flag;
        CheckBox chk_transfer_flag;
        CheckBox chk_clipay_flag;

        ImageView iv_alipay_ico;
        ImageView iv_unpay_ico;
        ImageView iv_wxpay_ico;
        ImageView iv_transfer_ico;
        ImageView iv_clipay_ico;

        TextView tv_alipay_txt;
        TextView tv_unpay_txt;
        TextView tv_wxpay_txt;
        TextView tv_transfer_txt;
        TextView tv_clipay_txt;

        TextView tv_money;

        Button btn_cancel;

        private string orderid;
        private string ordercode;
        private string pay_money;
        private View menuView;
        /// <summary>
        /// Called only when parentType is 1, with ordercode, after a successful Alipay or WeChat
        /// result; it may be null.
        /// </summary>
        private Func<string,int> payCompleteFunc;
        /// <summary>
        /// The code branches only on 0 and 1; any other value gets neither the orders navigation
        /// nor the callback.
        /// </summary>
        int parentType = 0;
        /// <summary>
        /// Set by the first Pay call and never cleared here. After that, taps on any method are
        /// ignored, and closing the popup no longer triggers the redirect in dismissFunc.
        /// </summary>
        bool ispay = false;

        /// <summary>
        /// Passed as the request code to StartActivityForResult, so the host's result handling can
        /// tell a return from the transfer screen (1103) from a return from the card screen (1104).
        /// </summary>
        public static int Transfer_ResultCode = 1103;
        public static int Clipay_ResultCode = 1104;

        public SelectPayPopupWindow(Activity context, string id, string code, string paymoney,Func<string,int> func = null,int parenttype=0) : base(context)
        {
            this.activity = context;
            this.orderid = id;
            this.ordercode = code;
            this.pay_money = paymoney;
            this.payCompleteFunc = func;
            this.parentType = parenttype;

            var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            menuView = inflater.Inflate(Resource.Layout.PselectPay, null, true);

            ContentView = menuView;

            this.SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.Red));
            this.Width = WindowManagerLayoutParams.MatchParent;
            this.Height = ViewGroup.LayoutParams.WrapContent;
            this.Focusable = true;

            var windowListener = new PayWindowListener(activity, dismissFunc);
            SetTouchInterceptor(windowListener);
            SetOnDismissListener(windowListener);

            // The activity is dimmed here in the constructor, before Show is called;
            // PayWindowListener.OnDismiss restores full opacity.
            WindowManagerLayoutParams lp = activity.Window.Attributes;
            lp.Alpha = 0.4f;
            activity.Window.Attributes = lp;
            
            setupView();
            setControl();
        }

        public void Show(View parent)
        {
            this.ShowAtLocation(parent, GravityFlags.Bottom | GravityFlags.CenterHorizontal, -10, 0);
        }

        private void setupView()
        {
            tv_money = menuView.FindViewById<TextView>(Resource.Id.tv_money);
            btn_cancel = menuView.FindViewById<Button>(Resource.Id.btn_cancel);
            
            layout_alipay = menuView.FindViewById<View>(Resource.Id.Layout_alipay);
            iv_alipay_ico = menuView.FindViewById<ImageView>(Resource.Id.iv_alipay_ico);
            chk_alipay_flag = menuView.FindViewById<CheckBox>(Resource.Id.chk_alipay_flag);
            tv_alipay_txt = menuView.FindViewById<TextView>(Resource.Id.tv_alipay_txt);
            layout_unpay= menuView.FindViewById<View>(Resource.Id.Layout_unpay);
            iv_unpay_ico = menuView.FindViewById<ImageView>(Resource.Id.iv_unpay_ico);
            chk_unpay_flag = menuView.FindViewById<CheckBox>(Resource.Id.chk_alipay_flag);
            tv_unpay_txt = menuView.FindViewById<TextView>(Resource.Id.tv_unpay_txt);
            
            layout_wxpay = menuView.FindViewById<View>(Resource.Id.Layout_wxpay);
            iv_wxpay_ico = menuView.FindViewById<ImageView>(Resource.Id.iv_wxpay_ico);
            chk_wxpay_flag = menuView.FindViewById<CheckBox>(Resource.Id.chk_wxpay_flag);
            tv_wxpay_txt = menuView.FindViewById<TextView>(Resource.Id.tv_wxpay_txt);
            
            layout_transfer = menuView.FindViewById<View>(Resource.Id.Layout_transfer);
            iv_transfer_ico = menuView.FindViewById<ImageView>(Resource.Id.iv_transfer_ico);
            chk_transfer_flag = menuView.FindViewById<CheckBox>(Resource.Id.chk_transfer_flag);
            tv_transfer_txt = menuView.FindViewById<TextView>(Resource.Id.tv_transfer_txt);

            layout_clipay = menuView.FindViewById<View>(Resource.Id.Layout_clipay);
            iv_clipay_ico = menuView.FindViewById<ImageView>(Resource.Id.iv_clipay_ico);
            chk_clipay_flag = menuView.FindViewById<CheckBox>(Resource.Id.chk_clipay_flag);
            tv_clipay_txt = menuView.FindViewById<TextView>(Resource.Id.tv_clipay_txt);
            
        }

        private void setControl()
        {
            tv_money.Text = Utilitys.FormatMoney(pay_money);

            // The index passed to PayType.Get matches the string each row passes to Pay, which
            // keeps the labels and the handlers in step.
            tv_alipay_txt.Text = PayType.Get(0).Name;
            iv_alipay_ico.SetImageResource(PayType.Get(0).Image);

            tv_unpay_txt.Text = PayType.Get(1).Name;
            iv_unpay_ico.SetImageResource(PayType.Get(1).Image);

            tv_wxpay_txt.Text = PayType.Get(2).Name;
            iv_wxpay_ico.SetImageResource(PayType.Get(2).Image);

            tv_transfer_txt.Text = PayType.Get(3).Name;
            iv_transfer_ico.SetImageResource(PayType.Get(3).Image);

            tv_clipay_txt.Text = PayType.Get(4).Name;
            iv_clipay_ico.SetImageResource(PayType.Get(4).Image);

            layout_alipay.Click += (param0, param1) => { this.Pay("0"); };
            layout_unpay.Click += (param0, param1) => { this.Pay("1"); };
            layout_wxpay.Click += (param0, param1) =>
            {
                WxPay wxpay = new WxPay(activity);
                // A failed registration only shows a toast, and the flow continues. Only the
                // support check below stops it, before Pay runs, so ispay stays false and another
                // method can still be chosen.
                if (!wxpay.RegisterAPP())
                {
                    myToast.Show(activity, "App注册到微信失败");
                }
                if (!wxpay.IsPaySupport()) 
                {
                    myToast.Show(activity, "该终端不支持微信支付，请选择其他支付方式!");
                    return;
                }
                Pay("2");
            };
            layout_transfer.Click += (param0, param1) => { Pay("3"); };
            layout_clipay.Click += (param0, param1) => { Pay("4"); };

            btn_cancel.Click += (param0, param1) =>
            {
                // For parentType 0 both paths reach the orders screen exactly once. After a
                // payment has started, this branch navigates. Before one, the Dismiss below
                // triggers dismissFunc, which navigates instead.
                if (parentType == 0 && ispay)
                {
                    activity.StartActivity(typeof(MyOrdersActivity));
                    activity.Finish();
                }
                this.Dismiss();
            };
        }

        private void Pay(string pay_type) 
        {
            // Guards against starting a second payment from repeated taps.
            if (ispay) return;
            ispay = true;

            if (pay_type == "0")
            {
                Alipay alipay = new Alipay(activity);
                // The order code is passed for three of the Alipay parameters.
                alipay.Pay(ordercode, ordercode, ordercode, pay_money, alipayPayComplete);
                return;
            }
            if (pay_type == "1")
            {
                Unppay unpay = new alsavex.Unppay(activity);
                unpay.Pay(ordercode, pay_money,unpayPayComplete);
                return;
            }
            if (pay_type == "2")
            {
                WxPay wxPay = new WxPay(activity);
                wxPay.Pay(ordercode, pay_money,wxPayComplete);
                return;
            }
            if (pay_type == "3")
            {
                Intent intent = new Intent(activity, typeof(MyOrdersTransferActiity));
                intent.PutExtra("orderid",orderid);
                intent.PutExtra("ordercode", ordercode);
                intent.PutExtra("paymoney", pay_money);
                // With ispay already true, the Dismiss below closes the popup without dismissFunc
                // redirecting to the orders screen.
                activity.StartActivityForResult(intent, Transfer_ResultCode);
                Dismiss();
                return;
            }
            if (pay_type == "4")
            {
                Intent intent = new Intent(activity, typeof(Pay.CIBPay.CIBPayInputCardNoActivity));
                intent.PutExtra("money", pay_money);
                intent.PutExtra("orderid", orderid);
                intent.PutExtra("orderno", ordercode);

                activity.StartActivityForResult(intent, Clipay_ResultCode);
                Dismiss();
                return;
            }
        }

        public int alipayPayComplete(Alipay.PayResult result)
        {
            // Dismissing first runs dismissFunc, which does nothing here because ispay is true.
            Dismiss();

            if (parentType == 0)
            {
                activity.StartActivity(typeof(MyOrdersActivity));
                activity.Finish();
            }

            // "9000" is the result status Alipay uses for a successful payment; any other status
            // shows the returned memo. For parentType 0 the orders screen has already been opened,
            // whatever the status.
            if (result.ResultStatus == "9000")
            {
                if (parentType == 1)
                {
                    if (payCompleteFunc != null)
                    {
                        payCompleteFunc(ordercode);
                    }
                }
            }
            else
            {
                myToast.Show(activity, result.Memo);
            }

            return 0;
        }

        public int unpayPayComplete(int ercode, string msg) 
        {
            // Only a non-zero code is reported, through msg. Success neither navigates nor calls
            // payCompleteFunc.
            Dismiss();
            if (ercode != 0)
            {
                myToast.Show(activity, msg);
            }
            return 0;

        }

        public int wxPayComplete(Activity wxaty, int ercode)
        {
            Dismiss();

            if (parentType == 0)
            {
                activity.StartActivity(typeof(MyOrdersActivity));
                // The host activity is finished on a pool thread after a 2-second delay, while the
                // orders screen is already starting.
                System.Threading.Tasks.Task.Run(() =>
                {
                    Thread.Sleep(2000);
                    activity.Finish();
                });
            }

            if (ercode == 0 && parentType==1)
            {
                if (payCompleteFunc != null)
                {
                    payCompleteFunc(ordercode);
                }
            }
            

            // The activity passed back by the WeChat flow is finished 3 seconds later, for every
            // outcome and every parentType.
            System.Threading.Tasks.Task.Run(() =>
            {
                Thread.Sleep(3000);
                wxaty.Finish();
            });

            return 0;
        }

        /// <summary>
        /// Runs on every dismissal, called from PayWindowListener before the window alpha is
        /// restored.
        /// </summary>
        private void dismissFunc()
        {
            if (parentType == 0&&!ispay)
            {
                activity.StartActivity(typeof(MyOrdersActivity));
                activity.Finish();
            }
        }

        public bool OnKey(View v, Keycode keyCode, KeyEvent e)
        {
            return false;
        }

        class PayWindowListener : Java.Lang.Object, View.IOnTouchListener, PopupWindow.IOnDismissListener
        {
            Activity activity;
            Action action;

            public PayWindowListener(Activity aty, Action a)
            {
                activity = aty;
                action = a;

            }
            public bool OnTouch(View v, MotionEvent e)
            {
                // A negative y means the touch is above the popup's top edge. Returning true
                // consumes that touch, so it is not passed to the popup's own touch handling.
                if (e.GetY() < 0)
                {
                    return true;
                }
                return false;
            }

            public void OnDismiss()
            {
                if (action != null)
                {
                    action();
                }

                WindowManagerLayoutParams lp = activity.Window.Attributes;
                lp.Alpha = 1f;
                activity.Window.Attributes = lp;
            }
        }

    }
}
