/*
 * Builds an Alipay order string from the merchant constants in Defines and the caller's trade
 * number, subject, body and price. It runs the SDK payment call on a pool thread and passes the
 * wrapped raw result to the callback on the UI thread.
 */
using System;
using System.Threading.Tasks;
using Android.App;

namespace alsavex
{
    /// <summary>
    /// 支付宝支付：按商户(Defines)拼订单信息，在后台线程调起支付宝，结果回到界面线程交给 complete
    /// </summary>
    public class Alipay
    {
        public class PayResult : global::Alipay.PayResult
        {
            public PayResult(string rawResult) : base(rawResult) { }
        }

        private Activity activity;

        public Alipay(Activity activity)
        {
            this.activity = activity;
        }

        public void Pay(string outTradeNo, string subject, string body, string price, Func<PayResult, int> complete)
        {
            string orderInfo = "partner=\"" + Defines.Aliapy_PARTNER + "\"&seller_id=\"" + Defines.Aliapy_SELLER + "\"&out_trade_no=\"" + outTradeNo
                + "\"&subject=\"" + subject + "\"&body=\"" + body + "\"&total_fee=\"" + price
                + "\"&notify_url=\"" + Defines.Address(Defines.Alipay_notify_url) + "\"&service=\"mobile.securitypay.pay\"&payment_type=\"1\"&_input_charset=\"utf-8\"";
            // The SDK call blocks until the payment flow ends, so it stays off the UI thread;
            // complete may be null, and then the result is dropped.
            Task.Run(() =>
            {
                string result = new Com.Alipay.Android.App.Sdk.AliPay(activity).Pay(orderInfo);
                activity.RunOnUiThread(() => complete?.Invoke(new PayResult(result)));
            });
        }
    }
}
