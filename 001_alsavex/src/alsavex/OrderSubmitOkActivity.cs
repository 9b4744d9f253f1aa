/*
 * Confirmation screen shown after an order is submitted. It displays the order code and the
 * formatted amount taken from the intent extras, and its view button opens MyOrdersActivity.
 * OnActivityResult reads a "pay_result" extra from the returned intent, shows a matching toast,
 * and opens the orders list after a successful payment.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views.InputMethods;
using alsavex.Pay.ChinaPay;
using Android.Views;
using static alsavex.Alipay;
using Android.Widget;

namespace alsavex
{
    [Activity(Label = "OrderSubmitOkActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/activity_base_style_no_title_black", WindowSoftInputMode = SoftInput.StateHidden)]
    public class OrderSubmitOkActivity : BaseActivity
    {

        TextView tv_ordercode;
        TextView tv_paymoney;
        Button btn_view;
        Button btn_pay;

        string ordercode;
        string paymoney;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Create your application here
            SetContentView(Resource.Layout.orderform_submit_ok);
            setupView();
            setControl();
        }

        private void setupView()
        {
            FindViewById<TextView>(Resource.Id.tv_caption).Text = "订单付款";
            tv_ordercode = FindViewById<TextView>(Resource.Id.submit_ordercode);
            tv_paymoney = FindViewById<TextView>(Resource.Id.submit_paymoney);
            btn_view = FindViewById<Button>(Resource.Id.btn_view);
            btn_pay = FindViewById<Button>(Resource.Id.btn_pay);
        }

        private void setControl()
        {
            tv_ordercode.Text = Intent.GetStringExtra("ordercode");
            ordercode = Intent.GetStringExtra("ordercode");
            paymoney = Intent.GetStringExtra("paymoney");
            // paymoney is the raw string extra. Utilitys.FormatMoney formats it, and a yen sign is
            // placed in front.
            tv_paymoney.Text = "¥" + Utilitys.FormatMoney(paymoney);
            btn_view.Click += (param0, param1) =>
            {
                StartActivity(typeof(MyOrdersActivity));
            };
            btn_pay.Click += (param0, param1) =>
            {
            };
        }

        private static EventHandler ll = null;
        /// <summary>
        /// Only the "pay_result" extra matters here: requestCode and resultCode are not checked.
        /// When data is null, or the value is not "success", "fail" or "cancel", nothing is shown.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (data != null)
            {
                string result = data.GetStringExtra("pay_result");
                if (result == "success")
                {
                    myToast.Show(this, "支付成功", ToastLength.Long);
                    StartActivity(typeof(MyOrdersActivity));
                }
                else if (result == "fail")
                {
                    myToast.Show(this, "支付失败！", ToastLength.Long);
                }
                else if (result == "cancel")
                {
                    myToast.Show(this, "用户取消了支付", ToastLength.Long);
                }
            }
            base.OnActivityResult(requestCode, resultCode, data);
        }
    }
}
