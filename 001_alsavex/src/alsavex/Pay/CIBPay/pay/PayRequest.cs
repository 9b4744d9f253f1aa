/*
 * Places the first payment step, an order request, and exposes the merchant name, trace number,
 * order date and status that the handler returns. The constructor fills in type STEP1, the user id
 * and a timestamp. Exec adds no further fields: it signs that dictionary with Utility.Sign and
 * posts it. When Send succeeds, it parses the JSON reply into outpara and checks its signature.
 */
using System;
using System.Collections.Generic;

//支付1 下单
namespace alsavex.Pay.CIBPay.pay
{
    public class PayRequest
    {

        HttpClient httpClient;
        private string opertype = "STEP1";     //方法类型
        private Dictionary<String, String> inpara;
        private Dictionary<string, string> outpara = new Dictionary<string, string>();

        public string out_merch_name
        {
            get
            {
                if (!outpara.ContainsKey("merch_name")) return "";
                return outpara["merch_name"];
            }
        }
        /// <summary>
        /// Empty until a successful, parsed reply contains trace_no.
        /// </summary>
        public string out_trace_no
        {
            get
            {
                if (!outpara.ContainsKey("trace_no")) return "";
                return outpara["trace_no"];
            }
        }
        public string out_order_date
        {
            get
            {
                if (!outpara.ContainsKey("order_date")) return "";
                return outpara["order_date"];
            }
        }
        public string out_type
        {
            get
            {
                if (!outpara.ContainsKey("type")) return "";
                return outpara["type"];
            }
        }
        /// <summary>
        /// 0=成功, 1=失败
        /// </summary>
        public string out_status
        {
            get
            {
                if (!outpara.ContainsKey("status")) return "";
                return outpara["status"];
            }
        }
        public string out_errcode
        {
            get
            {
                if (!outpara.ContainsKey("errcode")) return "";
                return outpara["errcode"];
            }
        }
        // 错误描述:
        public string out_errmsg
        {
            get
            {
                if (!outpara.ContainsKey("errmsg")) return "";
                return outpara["errmsg"];
            }
        }

        public PayRequest()
        {
            httpClient = new HttpClient("http://203.0.113.10:9005/Handler1.ashx", null);

            inpara = new Dictionary<string, string>();
            inpara.Add("type", opertype);
            inpara.Add("userid", NetworkManager.UserId);
            inpara.Add("timestamp", Utility.GetTime());
        }

        /// <summary>
        /// 支付1 用户下单
        /// </summary>
        public bool Exec()
        {
            // The signed request holds only type, userid, timestamp and the added verifycode.
            // After this call inpara carries verifycode, so a repeated Exec skips re-signing and
            // resends the same request.
            Utility.Sign(ref inpara);
            // Only transport success is reported; read out_status for the outcome of the order.
            bool ret = httpClient.Send(inpara);
            if (ret)
            {
                outpara = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(httpClient.resultData);
                verify(ref outpara);
            }
            return ret;
        }
        // 验证签名:
        void verify(ref Dictionary<string, string> dict)
        {
            // On a signature mismatch, status is forced to "1" and errcode and errmsg are replaced
            // by "-1" and a check-failure text.
            if (!Utility.Verify(outpara))
            {
                outpara["status"] = "1";
                if (outpara.ContainsKey("errcode"))
                    outpara.Remove("errcode");
                if (outpara.ContainsKey("errmsg"))
                    outpara.Remove("errmsg");
                outpara.Add("errcode", "-1");
                outpara.Add("errmsg", "效验失败");
            }
        }
    }
}
