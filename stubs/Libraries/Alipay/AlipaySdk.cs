// Stand-in for the Alipay SDK (Com.Alipay.Android.App.Sdk, result parser Alipay.PayResult) and the app's absent wrapper alsavex.Alipay: answers "6001" (cancelled) unless a test sets AliPay.AnswerResultStatus.
using System;
using System.Threading.Tasks;
using Android.App;

namespace Com.Alipay.Android.App.Sdk
{
    public class AliPay : Java.Lang.Object
    {
        /// <summary>What the stand-in Alipay answers: "6001" (the person cancels). Only a test sets otherwise ("9000" paid).</summary>
        public static string AnswerResultStatus { get; set; } = "6001";

        readonly Activity activity;
        public AliPay(Activity activity) { this.activity = activity; }

        /// <summary>Takes the order text and answers, like the real SDK, with "resultStatus={..};memo={..};result={..}".</summary>
        public string Pay(string orderInfo)
        {
            string status = AnswerResultStatus;
            string memo = status == "9000" ? "" : status == "6001" ? "用户取消支付" : "支付未完成";
            return "resultStatus={" + status + "};memo={" + memo + "};result={" + (status == "9000" ? orderInfo : "") + "}";
        }
    }
}

namespace Alipay
{
    /// <summary>Reads the answer string of the Alipay SDK.</summary>
    public class PayResult
    {
        public PayResult(string rawResult)
        {
            foreach (var part in (rawResult ?? "").Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq < 0) continue;
                string value = part.Substring(eq + 1).Trim().TrimStart('{').TrimEnd('}');
                switch (part.Substring(0, eq).Trim())
                {
                    case "resultStatus": ResultStatus = value; break;
                    case "memo": Memo = value; break;
                    case "result": Result = value; break;
                }
            }
        }
        public string ResultStatus { get; }
        public string Memo { get; }
        public string Result { get; }
    }
}

namespace alsavex
{
    public class Alipay
    {
        public class PayResult : global::Alipay.PayResult { public PayResult(string rawResult) : base(rawResult) { } }

        readonly Activity activity;
        public Alipay(Activity activity) { this.activity = activity; }

        /// <summary>Pays the order through the SDK on a worker thread and hands its answer to complete on the UI thread.</summary>
        public void Pay(string outTradeNo, string subject, string body, string price, Func<PayResult, int> complete)
        {
            string orderInfo = "out_trade_no=\"" + outTradeNo + "\"&subject=\"" + subject + "\"&body=\"" + body + "\"&total_fee=\"" + price + "\"";
            Task.Run(() =>
            {
                string answer = new Com.Alipay.Android.App.Sdk.AliPay(activity).Pay(orderInfo);
                activity.RunOnUiThread(() => complete?.Invoke(new PayResult(answer)));
            });
        }
    }
}
