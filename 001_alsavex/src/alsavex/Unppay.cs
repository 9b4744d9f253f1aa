/*
 * Starts a UnionPay payment for an order. Pay converts the price to cents, fetches a transaction
 * number from the payment server on a background task, then launches the UnionPay payment screen
 * on the UI thread. The optional callback receives 0 once the screen is started, or -1 when no
 * transaction number was obtained. Without a callback, a failure shows a toast instead.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Unionpay;
using mitato;
using alsavex.common;
using alsavex_;

namespace alsavex
{
    public class Unppay
    {
        private Activity activity;
        public Unppay(Activity aty)
        {
            this.activity = aty;
        }
        //完整的调用支付按钮接口调用
        public void Pay(string code, string price, Func<int, string, int> payCompleteFunc = null)
        {
            // The decimal.Parse call runs on the calling thread, so malformed input throws here.
            // The cast truncates: "12.34" gives 1234 and "0.015" gives 1.
            price = ((int)((decimal.Parse(price) * 100))).ToString();
            Task.Run(() =>
            {
                string tn = "";
                if (gettn(code, price, out tn))
                {
                    activity.RunOnUiThread(() =>
                    {
                        UPPayAssistEx.StartPay(activity, null, null, tn, "00");
                        // Code 0 means only that the payment screen was launched, not that the
                        // payment finished.
                        if (payCompleteFunc != null) payCompleteFunc(0, "成功调起支付");
                    });
                }
                else
                {
                    if (payCompleteFunc != null)
                    {
                        activity.RunOnUiThread(() => {
                            if (payCompleteFunc != null) payCompleteFunc(-1, "获取TN号失败!");
                        }); 
                    }
                    else
                    {
                        myToast.Show(activity, "支付失败", ToastLength.Long);
                    }
                }
            });
            return;
        }

        bool gettn(string code, string price, out string tn)
        {
            HttpClient httpClient = new HttpClient("http://203.0.113.10:9002/play/AppConsume.aspx", null);
            Dictionary<string, string> ndata = new Dictionary<string, string>();
            ndata.Add("merId", "YOUR_UNIONPAY_MERCHANT_ID");
            ndata.Add("orderId", code);
            ndata.Add("txnAmt", price);
            ndata.Add("logonVer", 538249510.ToString());
            var ret = httpClient.Send(ndata);
            // A reply such as "00:abc" yields tn "abc". Any other first field, or a reply without
            // a colon, counts as failure.
            var arr = httpClient.resultData.Split(new char[] { ':' });
            if (ret == true && arr.Length >= 2 && arr[0] == "00")
            {
                tn = arr[1];
                return true;
            }
            else
            {
                tn = "";
                return false;
            }
        }
    }
}
