// Stand-in for the Alipay SDK (Com.Alipay.Android.App.Sdk, result parser Alipay.PayResult): answers "6001" (cancelled) unless a test sets
// AliPay.AnswerResultStatus; a paid answer ("9000") notifies the order's notify_url, as Alipay's server does.
using System;
using System.Collections.Generic;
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
            if (status == "9000") Notify(orderInfo);
            string memo = status == "9000" ? "" : status == "6001" ? "用户取消支付" : "支付未完成";
            return "resultStatus={" + status + "};memo={" + memo + "};result={" + (status == "9000" ? orderInfo : "") + "}";
        }

        /// <summary>Posts the paid order's out_trade_no, total_fee and trade_status to its notify_url.</summary>
        static void Notify(string orderInfo)
        {
            var values = new System.Collections.Generic.Dictionary<string, string>();
            foreach (var part in orderInfo.Split('&'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0) values[part.Substring(0, eq)] = part.Substring(eq + 1).Trim('"');
            }
            if (!values.TryGetValue("notify_url", out var url)) return;
            string body = "out_trade_no=" + Uri.EscapeDataString(values.GetValueOrDefault("out_trade_no", "")) + "&total_fee="
                + Uri.EscapeDataString(values.GetValueOrDefault("total_fee", "")) + "&trade_status=TRADE_SUCCESS";
            try
            {
                using var http = new System.Net.Http.HttpClient();
                http.PostAsync(url, new System.Net.Http.StringContent(body, System.Text.Encoding.UTF8, "application/x-www-form-urlencoded")).Wait();
            }
            catch (Exception) { }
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
