/*
 * Payment-details screen for one order. It reads the order id, order code and amount from Intent
 * extras, shows the code and the formatted amount, and renders two notice lines as HTML. The OK
 * button sends the entered text through OrderMgr.Order_Transfer. On 0 the screen returns Result.Ok
 * and closes; otherwise it toasts the message for the error code.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Media;
using Android.Net;
using Java.IO;
using alsavex.bll;
using alsavex.model;

namespace alsavex
{
    [Activity(Label = "activity_myorders_transfer", Theme = "@style/activity_base_style_no_title_black")]
    public class MyOrdersTransferActiity : BaseActivity
    {
        private string orderid;
        private string ordercode;
        private string pay_money;

        private Button btn_ok;
        private EditText et_text;

        private TextView tv_text1;
        private TextView tv_text2;
        private TextView tv_ordercode;
        private TextView tv_paymoney;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

           
            SetContentView(Resource.Layout.activity_myorders_transfer);

            this.setupBackView();

            this.setupView();
            this.setControl();
        }

       
      

        public void setupView()
        {
            TextView tv_top_title = FindViewById<TextView>(Resource.Id.top_title);
            tv_top_title.Text = "填写付款信息";

            tv_text1 = FindViewById<TextView>(Resource.Id.tv_text1);
            tv_text2 = FindViewById<TextView>(Resource.Id.tv_text2);

            tv_ordercode = FindViewById<TextView>(Resource.Id.tv_ordercode);
            tv_paymoney = FindViewById<TextView>(Resource.Id.tv_paymoney);


            btn_ok = FindViewById<Button>(Resource.Id.btn_ok);



            et_text = FindViewById<EditText>(Resource.Id.et_text);


           
        }

        public void setControl()
        {

            // All three extras must be set by the caller. A missing paymoney goes to
            // Utilitys.FormatMoney as null.
            orderid = Intent.GetStringExtra("orderid");
            ordercode = Intent.GetStringExtra("ordercode");
            pay_money = Intent.GetStringExtra("paymoney");


            tv_ordercode.Text = ordercode;
            // The currency sign is added here, so FormatMoney is only expected to format the
            // number.
            tv_paymoney.Text = "￥" + Utilitys.FormatMoney(pay_money);

            string text1 = "1、请您在<font color=\"" + "#d7354e" + "\">48</font>小时内完成付款，超过后系统将自动取消订单！";
            string text2 = "2、示例商城不会以任何理由要求您点击链接进行退款，<font color=\"" + "#d7354e" + "\">谨防钓鱼链接或诈骗电话！";

            // Html.FromHtml turns the font tags into colored spans, and TextFormatted keeps them.
            // Plain Text would show the raw tags.
            tv_text1.TextFormatted = Html.FromHtml(text1);
            tv_text2.TextFormatted = Html.FromHtml(text2);

            this.btn_ok.Click += (sender, param) =>
                {

                    // Runs synchronously inside the click handler, so the UI thread waits for the
                    // reply. The entered text is sent as typed, even when empty.
                    int result = new OrderMgr().Order_Transfer(orderid, et_text.Text);

                    if (result == 0)
                    {
                        SetResult(Result.Ok);
                        Finish();
                    }
                    else
                    {
                        // GetNetError turns the numeric result into a message, and the screen
                        // stays open for another try.
                        myToast.Show(this, myToast.GetNetError(result), ToastLength.Long);
                    }
                };
        }
    }
}
